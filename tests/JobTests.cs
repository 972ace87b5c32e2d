// A test for each job in ../shared/JOBS.md, through the example's scenes and the stand-in's frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's engine is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	readonly StringWriter log = new StringWriter();

	public JobTests() { Console.SetOut(log); }

	[Fact]
	public void MainMenu() {
		Console.SetIn(new StringReader("Return\n"));
		Example.Main();
		Assert.Contains("level blockout_test2", log.ToString());
		Console.SetIn(new StringReader("Escape\nReturn\n"));
		Example.Main();
		Assert.EndsWith("level MainMenu" + Environment.NewLine, log.ToString());
		GameObject.Find("MainMenu").SendMessage("SwitchToLevel1");
		Assert.Contains("Switch to level1", log.ToString());
	}
}

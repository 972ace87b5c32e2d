// Stand-in for the two Standard Assets image effects that CameraSwitch uses: they hold its settings only.
using UnityEngine;

public class NoiseEffect : MonoBehaviour {
	public float grainIntensityMin, grainIntensityMax, grainSize, scratchIntensityMin, scratchIntensityMax;
}

public class GrayscaleEffect : MonoBehaviour { }

/*
 * Switches between an underwater and a normal look and sound every frame, according to the
 * UnderWater flag, but only when the saved Quality setting is 2 or higher. Underwater, it shows
 * the first child, applies the underwater fog density and colour, and sets each low-pass filter
 * found at start to the underwater cutoff and resonance. Otherwise it restores the fog captured at
 * start and the over-water filter values. AudioSet separately enables the AudioListener only when
 * the saved Audio setting is 1.
 */
using UnityEngine;

public class CamUnderWater : MonoBehaviour {

    public bool UnderWater;
    public Color FogUnderWater, FogStandart;
    public float UnderWaterFogDist, NormalFogDist;
    public float UnderCutOff, OverCutOff;
    public float UnderWaterResonence, OverWaterResonance;

    private AudioLowPassFilter[] mySounds;

    // Use this for initialization
    private void Start ()
    {
        // The first child stays hidden until Update sees UnderWater.
        transform.GetChild(0).gameObject.SetActive(false);
        FogStandart = RenderSettings.fogColor;
        NormalFogDist = RenderSettings.fogDensity;

        // A 5000 Hz cutoff and a resonance of 1 are forced for the normal state, overriding any
        // Inspector values.
        OverCutOff = 5000;
        OverWaterResonance = 1;

        // Filters are gathered only once, so filters created later keep their own settings.
        mySounds = FindObjectsOfType(typeof(AudioLowPassFilter)) as AudioLowPassFilter[];
    }

    private void Update()
    {
        // Below quality 2 nothing is touched, so whatever state was last applied stays in place.
        if (PlayerPrefs.GetInt("Quality") >= 2)
        {
            if (UnderWater)
            {
                transform.GetChild(0).gameObject.SetActive(true);

                RenderSettings.fogDensity = UnderWaterFogDist;
                RenderSettings.fogColor = FogUnderWater;

                for (int i = 0; i < mySounds.Length; i++)
                {
                    mySounds[i].cutoffFrequency = UnderCutOff;
                    mySounds[i].lowpassResonanceQ = UnderWaterResonence;
                }
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
                RenderSettings.fogDensity = NormalFogDist;
                RenderSettings.fogColor = FogStandart;

                for (int i = 0; i < mySounds.Length; i++)
                {
                    mySounds[i].cutoffFrequency = OverCutOff;
                    mySounds[i].lowpassResonanceQ = OverWaterResonance;
                }            
            }
        }
    }


    public void AudioSet()
    {
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            GetComponent<AudioListener>().enabled = true;
        }
        else
        {
            GetComponent<AudioListener>().enabled = false;
        }
    }

            
}

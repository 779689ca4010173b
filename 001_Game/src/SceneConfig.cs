/*
 * Switches scene lighting between a day set and a night set. Start only raises a flag. The first
 * Update clears it and, in the editor only, applies the set chosen by IsNight through SetLightMap.
 * SetLightMap can also be called directly at any time to swap sets.
 */
using UnityEngine;

public class SceneConfig : MonoBehaviour {
	public Texture2D[] LightMapDay;
	public Texture2D[] LightMapNight;

	public LightProbes LightProbeDay;
	public LightProbes LightProbeNight;

	public Color AmbientLightDay;
	public Color AmbientLightNight;

	public Color FogColorDay;
	public Color FogColorNight;

	public bool IsNight = false;

	/// <summary>
	/// Raised in Start and cleared on the first Update, so the automatic switch runs at most once
	/// after each Start.
	/// </summary>
	bool m_NeedSet;

	// Use this for initialization
	void Start () {
		m_NeedSet = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (m_NeedSet)
		{
			m_NeedSet = false;
			if (Application.isEditor)
				SetLightMap(IsNight);
		}
	}

	/// <summary>
	/// The parameter, not the IsNight field, picks the set; the field is read only by Update.
	/// </summary>
	public void SetLightMap(bool IsNight)
	{
		int len = 0;
		if (!IsNight)	// day
		{
			// A null or empty day array leaves all lighting untouched, including probes, ambient
			// light and fog.
			if (LightMapDay != null && LightMapDay.Length > 0)
			{
				len = LightMapDay.Length;
				LightmapData[] ldData = new LightmapData[len];
				for (int i = 0; i < len; i++)
				{
					ldData[i] = new LightmapData();
					// Each texture becomes the far lightmap at the same index; three day textures
					// give lightmap indices 0 to 2.
					ldData[i].lightmapFar = LightMapDay[i];
				}
				LightmapSettings.lightmaps = ldData;
				// A null probe keeps whatever probes are already set.
				if (LightProbeDay != null)
					LightmapSettings.lightProbes = LightProbeDay;

				RenderSettings.ambientLight = AmbientLightDay;
				RenderSettings.fogColor = FogColorDay;
			}
		}
		else	// night
		{
			if (LightMapNight != null && LightMapNight.Length > 0)
			{
				len = LightMapNight.Length;
				LightmapData[] ldData = new LightmapData[len];
				for (int i = 0; i < len; i++)
				{
					ldData[i] = new LightmapData();
					ldData[i].lightmapFar = LightMapNight[i];
				}
				LightmapSettings.lightmaps = ldData;
				if (LightProbeNight != null)
					LightmapSettings.lightProbes = LightProbeNight;

				RenderSettings.ambientLight = AmbientLightNight;
				RenderSettings.fogColor = FogColorNight;
			}
		}
	}
}

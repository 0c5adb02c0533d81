/*
 * Sets up a level's lighting from the day, story and survival flags on GameDataManager. It picks
 * the day or night skybox, builds a LightmapData array from chosen entries of m_lightMapSize and
 * assigns that array to LightmapSettings.lightmaps. For level1 it also points renderers 1 and 2 at
 * lightmap slots 1 and 2, with tiling and offset from the matching entry; for the other level it
 * swaps water materials at night. At night, Start schedules RainFunction to start rain emission
 * after three seconds. When both story and survival flags are set, the survival block runs second
 * and its lightmaps replace the story ones.
 */
using UnityEngine;
using GameDataManagment;
public class SetLightmapsManually : MonoBehaviour {
	
	public GameDataManager gameData;
	
	/// <summary>
	/// Entries are read by fixed index. Level1 at night reads up to index 9, so it needs at least
	/// ten entries; the other level reads up to index 7.
	/// </summary>
	public lightmapSize[] m_lightMapSize;

	public bool lightMapPlusStoryMode, lightMaoPlusSurvivalMode;

	/// <summary>
	/// Only indices 1 and 2 change, so level1 needs at least three renderers; index 0 keeps its own
	/// settings.
	/// </summary>
	public Renderer[] rendererOBJ;

	public Light directionLight;
	public bool level1 = true, dayBool;

	public Material levelDay, levelNight;

	public EllipsoidParticleEmitter rainFX;

	public MeshRenderer[] WaterChangeMat;

	public Material[] level2Mat;

	public GameObject[] storyModeModel;

    // Use this for initialization
    void Awake(){

		if (gameData == null) {
			// Looks the manager up by object name when none is assigned; if no such object exists,
			// calling GetComponent on the null result throws.
			gameData = GameObject.Find ("GameDataManager").GetComponent <GameDataManager> ();
		}
		dayBool = gameData.dayMode;
		lightMapPlusStoryMode = gameData.storyMode;
		lightMaoPlusSurvivalMode = gameData.survivalMode;
		if (level1) {
			if (dayBool) {
				
				RenderSettings.skybox = levelDay;

				if (lightMapPlusStoryMode) {

					for (int i = 0; i < storyModeModel.Length; i++) {
						
						storyModeModel [i].SetActive (true);
						
					}
					
					// Copies every entry's texture into its own slot, so slot i holds
					// m_lightMapSize[i].
					LightmapData[] lightmapsData1 = new LightmapData[m_lightMapSize.Length];


					for (int i = 0; i < lightmapsData1.Length; i++) {
						
						lightmapsData1 [i] = new LightmapData ();
						lightmapsData1 [i].lightmapColor = m_lightMapSize [i].m_lightmapArray;
						
					}
					
					rendererOBJ [1].lightmapIndex = 1;
					// The Vector4 holds tiling x and y, then offset x and y, which is the order
					// Unity's lightmapScaleOffset uses for scale and offset.
					rendererOBJ [1].lightmapScaleOffset = new Vector4 (m_lightMapSize [1].m_lightmapTilingX, m_lightMapSize [1].m_lightmapTilingY, m_lightMapSize [1].m_lightmapOffsetX, m_lightMapSize [1].m_lightmapOffsetY);
					rendererOBJ [2].lightmapIndex = 2;
					rendererOBJ [2].lightmapScaleOffset = new Vector4 (m_lightMapSize [2].m_lightmapTilingX, m_lightMapSize [2].m_lightmapTilingY, m_lightMapSize [2].m_lightmapOffsetX, m_lightMapSize [2].m_lightmapOffsetY);

					LightmapSettings.lightmaps = lightmapsData1;
					
				}
				
				if (lightMaoPlusSurvivalMode) {
					
					// Slot 0 keeps entry 0, while slots 1 and 2 take entries 3 and 4 to match the
					// tiling given to the two renderers.
					LightmapData[] lightmapsData1 = new LightmapData[3];
					
					lightmapsData1 [0] = new LightmapData ();
					lightmapsData1 [0].lightmapColor = m_lightMapSize [0].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [3].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [4].m_lightmapArray;
					
					rendererOBJ [1].lightmapIndex = 1;
					rendererOBJ [1].lightmapScaleOffset = new Vector4 (m_lightMapSize [3].m_lightmapTilingX, m_lightMapSize [3].m_lightmapTilingY, m_lightMapSize [3].m_lightmapOffsetX, m_lightMapSize [3].m_lightmapOffsetY);
					rendererOBJ [2].lightmapIndex = 2;
					rendererOBJ [2].lightmapScaleOffset = new Vector4 (m_lightMapSize [4].m_lightmapTilingX, m_lightMapSize [4].m_lightmapTilingY, m_lightMapSize [4].m_lightmapOffsetX, m_lightMapSize [4].m_lightmapOffsetY);

					LightmapSettings.lightmaps = lightmapsData1;
					
				}
				
			} else {
				
				RenderSettings.skybox = levelNight;
				// Clearing the flare removes it from the directional light at night.
				directionLight.flare = null;

				if (lightMapPlusStoryMode) {

					for (int i = 0; i < storyModeModel.Length; i++) {
						
						storyModeModel [i].SetActive (true);
						
					}
					
					// Night story mode uses entries 7, 8 and 9 for slots 0, 1 and 2, and the
					// renderers take their tiling from entries 8 and 9.
					LightmapData[] lightmapsData1 = new LightmapData[3];
					
					lightmapsData1 [0] = new LightmapData ();
					lightmapsData1 [0].lightmapColor = m_lightMapSize [7].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [8].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [9].m_lightmapArray;
					
					rendererOBJ [1].lightmapIndex = 1;
					rendererOBJ [1].lightmapScaleOffset = new Vector4 (m_lightMapSize [8].m_lightmapTilingX, m_lightMapSize [8].m_lightmapTilingY, m_lightMapSize [8].m_lightmapOffsetX, m_lightMapSize [8].m_lightmapOffsetY);
					rendererOBJ [2].lightmapIndex = 2;
					rendererOBJ [2].lightmapScaleOffset = new Vector4 (m_lightMapSize [9].m_lightmapTilingX, m_lightMapSize [9].m_lightmapTilingY, m_lightMapSize [9].m_lightmapOffsetX, m_lightMapSize [9].m_lightmapOffsetY);
					
					LightmapSettings.lightmaps = lightmapsData1;
					
				}
                
                if (lightMaoPlusSurvivalMode)
                {
                    // Night survival mode shares entry 7 for slot 0 but uses entries 5 and 6 for
                    // the renderers' slots.
                    LightmapData[] lightmapsData1 = new LightmapData[3];

                    lightmapsData1[0] = new LightmapData();
                    lightmapsData1[0].lightmapColor = m_lightMapSize[7].m_lightmapArray;
                    lightmapsData1[1] = new LightmapData();
                    lightmapsData1[1].lightmapColor = m_lightMapSize[5].m_lightmapArray;
                    lightmapsData1[2] = new LightmapData();
                    lightmapsData1[2].lightmapColor = m_lightMapSize[6].m_lightmapArray;

                    rendererOBJ[1].lightmapIndex = 1;
                    rendererOBJ[1].lightmapScaleOffset = new Vector4(m_lightMapSize[5].m_lightmapTilingX, m_lightMapSize[5].m_lightmapTilingY, m_lightMapSize[5].m_lightmapOffsetX, m_lightMapSize[5].m_lightmapOffsetY);
                    rendererOBJ[2].lightmapIndex = 2;
                    rendererOBJ[2].lightmapScaleOffset = new Vector4(m_lightMapSize[6].m_lightmapTilingX, m_lightMapSize[6].m_lightmapTilingY, m_lightMapSize[6].m_lightmapOffsetX, m_lightMapSize[6].m_lightmapOffsetY);

                    LightmapSettings.lightmaps = lightmapsData1;

                }
                
            }

		} else {

			if (dayBool) {
				
				RenderSettings.skybox = levelDay;

				if (lightMapPlusStoryMode) {
					
					// This level changes no renderer indices, so each renderer's existing
					// lightmapIndex selects from these four slots.
					LightmapData[] lightmapsData1 = new LightmapData[4];
					
					lightmapsData1 [0] = new LightmapData ();
					lightmapsData1 [0].lightmapColor = m_lightMapSize [0].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [1].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [2].m_lightmapArray;
					lightmapsData1 [3] = new LightmapData ();
					lightmapsData1 [3].lightmapColor = m_lightMapSize [3].m_lightmapArray;
					
					LightmapSettings.lightmaps = lightmapsData1;
					
				}

				// Builds the same four day slots as the story branch.
				if (lightMaoPlusSurvivalMode) {
					
					LightmapData[] lightmapsData1 = new LightmapData[4];
					
					lightmapsData1 [0] = new LightmapData ();
					lightmapsData1 [0].lightmapColor = m_lightMapSize [0].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [1].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [2].m_lightmapArray;
					lightmapsData1 [3] = new LightmapData ();
					lightmapsData1 [3].lightmapColor = m_lightMapSize [3].m_lightmapArray;
					
					LightmapSettings.lightmaps = lightmapsData1;
					
				}

			} else {
				
				RenderSettings.skybox = levelNight;
				directionLight.flare = null;

				// At night on this level, the first two water renderers switch to level2Mat 0 and
				// 1.
				WaterChangeMat [0].material = level2Mat [0];
				WaterChangeMat [1].material = level2Mat [1];
				
				if (lightMapPlusStoryMode) {
					
					LightmapData[] lightmapsData1 = new LightmapData[4];
					
					lightmapsData1 [0] = new LightmapData ();
					// Night slots use entries 4 to 7, which are four higher than the day slots.
					lightmapsData1 [0].lightmapColor = m_lightMapSize [4].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [5].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [6].m_lightmapArray;
					lightmapsData1 [3] = new LightmapData ();
					lightmapsData1 [3].lightmapColor = m_lightMapSize [7].m_lightmapArray;
					
					LightmapSettings.lightmaps = lightmapsData1;
					
				}
				
				if (lightMaoPlusSurvivalMode) {
					
					LightmapData[] lightmapsData1 = new LightmapData[4];
					
					lightmapsData1 [0] = new LightmapData ();
					lightmapsData1 [0].lightmapColor = m_lightMapSize [4].m_lightmapArray;
					lightmapsData1 [1] = new LightmapData ();
					lightmapsData1 [1].lightmapColor = m_lightMapSize [5].m_lightmapArray;
					lightmapsData1 [2] = new LightmapData ();
					lightmapsData1 [2].lightmapColor = m_lightMapSize [6].m_lightmapArray;
					lightmapsData1 [3] = new LightmapData ();
					lightmapsData1 [3].lightmapColor = m_lightMapSize [7].m_lightmapArray;
					
					LightmapSettings.lightmaps = lightmapsData1;

				}

			}
		}
	}
	
	void Start(){

		if (dayBool == false) {
			// Invoke finds the method by name, so renaming RainFunction stops the rain without a
			// compile error.
			Invoke ("RainFunction", 3f);
		} 

    }
	
	void RainFunction(){

		// Takes the first EllipsoidParticleEmitter found in the scene and replaces any assigned
		// rainFX; if none is found, setting emit throws.
		rainFX = (EllipsoidParticleEmitter)FindObjectOfType (typeof(EllipsoidParticleEmitter));
		
		rainFX.emit = true;
	}
}

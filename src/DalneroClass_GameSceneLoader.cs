/*
 * Builds a race scene from the static track table, with loadScene as the single entry point.
 * loadScene runs the private loaders in a fixed order, and each loader reads All_Track[trackID]
 * and creates prefabs or textures from folders under Resources. An optional asset set to the
 * literal string "null" is skipped, or, for lighting, cleared. The results go into public static
 * fields: the track object, every rider's GameObject and display info, and the player's bike.
 * Other scripts read these fields after loadScene returns, and each call to loadScene replaces
 * them.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_GameSceneLoader : MonoBehaviour {
		
		//Record the AI riders' information.
		[FormerlySerializedAs("aiInfo")]public static DalneroClass_AIInfo[] AiMotoInfo;
		
		//Record the all AI riders' GameObjects (LevelManager will use.)
		[FormerlySerializedAs("aiMoto")]public static GameObject[] AiMoto;
	
		//Record the track if you are play now.
		[FormerlySerializedAs("currentTrack")]public static GameObject CurrentTrackObj;

		//Record the player's GameObject.
		[FormerlySerializedAs("playerMoto")]public static GameObject playerMoto;// set to staic for UI get this to check if falling.
	
		/// <summary>
		/// Sized once, when the class is first initialised, from GameManager.motoNum.
		/// generateAiInfo fills it and loadMoto reads it by grid slot.
		/// </summary>
		private static string[] nameList = new string[DalneroClass_GameManager.motoNum];
		
		//Generate the AI riders' information.
		private static void  generateAiInfo (){
				// i counts the distinct names accepted so far. A repeated draw does not advance i,
				// so the loop ends only once aiNameList has supplied motoNum different indices.
				int i=0;
				System.Collections.Generic.List<int> IDlist = new System.Collections.Generic.List<int>();
				while (i<DalneroClass_GameManager.motoNum) {
						int  nameId=  Random.Range(0,DalneroClass_BikerData.aiNameList.Length);
						int j=0;
						// Linear search of the indices already taken; break leaves j below Count
						// when a duplicate is found.
						for(j =0 ;j<IDlist.Count;j++){
							if(IDlist[j] == nameId){
							  break;
							}
						}
						// j equals Count only when no break happened. For example, draws 5, 2, 5,
						// 7 with motoNum 3 accept 5 and 2, reject the second 5 (it breaks at j=0),
						// then accept 7.
						if(j>= IDlist.Count){
							 IDlist.Add(nameId );
							 i++;
						}
				}//while
				// Copies names in draw order, so slot i gets the i-th drawn name. The player's
				// slot also receives one, which loadMoto later overwrites with the player name.
				for (i =0 ;i<DalneroClass_GameManager.motoNum;i++){
					 nameList [i] = DalneroClass_BikerData.aiNameList[IDlist[i]];
				}
		}
		
		
		//Load track's extra collider. Select load by the thisTrackID's extraCollider is different "null" string.
		private static void loadExtraCollider(int trackID){
				// Any value other than "null" is the name of a prefab under Resources/track.
				if(DalneroClass_TrackData.All_Track[trackID].extraCollider.CompareTo("null")!=0){
						GameObject extraCollider= GameObject.Instantiate(Resources.Load("track/"+DalneroClass_TrackData.All_Track[trackID].extraCollider)) as GameObject;
						if(extraCollider !=null){
								// Placed at the world origin with no rotation, the same as the
								// high-load prefab.
								extraCollider.transform.position = Vector3.zero;
								extraCollider.transform.eulerAngles = Vector3.zero;
						}
			    }

		}
		
		//Load track's high load. if this track contain high load objects (EX:the trashs on the crossway.)
		private static void  loadHighLoad (int trackID){
				// Called only for good devices; "null" means the track has no such objects.
				if(DalneroClass_TrackData.All_Track[trackID].highLoad.CompareTo("null")!=0){
						GameObject  trackHighLoad = GameObject.Instantiate(Resources.Load("track/"+DalneroClass_TrackData.All_Track[trackID].highLoad)) as GameObject;
						if(trackHighLoad !=null){
								trackHighLoad.transform.position = Vector3.zero;
								trackHighLoad.transform.eulerAngles = Vector3.zero;
						}//if(trackHighLoad !=null)
				}//if( trackHighLoad!= "null")	
		}

         //Load track's lightMap. Select load by the thisTrackID's lightMapName is different "null" string.
        private static void loadLightMap(int trackID)
        {

            // Only one slot is built, and both branches set only lightmapFar.
            LightmapData[] lightmapDatas = new LightmapData[1];
            // With "null", slot 0 of the current settings is emptied and the settings are replaced
            // by one empty slot, so the previous track's lightmap is not shown.
            if (DalneroClass_TrackData.All_Track[trackID].lightMapName.CompareTo("null") == 0)
            {
                if (LightmapSettings.lightmaps.Length > 0) LightmapSettings.lightmaps[0].lightmapFar = null;
                for (int i = 0; i < lightmapDatas.Length; i++)
                {
                    LightmapData noneData = new LightmapData();
                    noneData.lightmapFar = null;
                    lightmapDatas[i] = noneData;
                }
                LightmapSettings.lightmaps = lightmapDatas;
                return; 
            }
            Texture2D thisLightmap = Resources.Load("lightMap/" + DalneroClass_TrackData.All_Track[trackID].lightMapName) as Texture2D;
            // If the texture cannot be loaded, LightmapSettings keeps whatever it held before.
            if (thisLightmap != null)
            {
                for (int i = 0; i < lightmapDatas.Length; i++)
                {
                    LightmapData thisData = new LightmapData();
                    thisData.lightmapFar = thisLightmap;
                    lightmapDatas[i] = thisData;
                }
                LightmapSettings.lightmaps = lightmapDatas;
            }
        }

       //Load track's lightProbes. Select load by the thisTrackID's lightProbes is different "null" string.
        private static void LoadThisLightProbes_(int trackID)
        {
            // "null" removes any probes. A probe asset that fails to load leaves the previous
            // probes in place.
            if (DalneroClass_TrackData.All_Track[trackID].lightProbes.CompareTo("null")==0)
            {
                LightmapSettings.lightProbes = null;
                return;
            }

            LightProbes probes = Resources.Load("lightMap/" + DalneroClass_TrackData.All_Track[trackID].lightProbes) as LightProbes;
            if (probes != null) LightmapSettings.lightProbes = probes;
            
        }

		//Load small map. Select load by the thisTrackID's miniMapName is different "null" string.
		private static void loadSmallMap(int trackID){
			// Unlike the track pieces, the mini map is placed at the track's own mapPos and
			// mapAngle.
			if(DalneroClass_TrackData.All_Track[trackID].miniMapName.CompareTo("null")!=0){
				GameObject mini= GameObject.Instantiate(Resources.Load("miniMap/"+DalneroClass_TrackData.All_Track[trackID].miniMapName)) as GameObject;
				if(mini != null){
						mini.transform.position = DalneroClass_TrackData.All_Track[trackID].mapPos;
						mini.transform.eulerAngles = DalneroClass_TrackData.All_Track[trackID].mapAngle;
				}//if( mini != null)
		  }//if
		}
		
		//Load all motolist's gameObject.
		private static void loadMoto(int playerMotoID, int[] aiMotoID, int trackID){
				// Runs first so nameList is filled before any slot reads it.
				generateAiInfo();    //build AI info

			  //Prepare moto gameObject.
			  int motoNum            = DalneroClass_TrackData. All_Track[trackID].motoNum;
			  // Arrays are sized by GameManager.motoNum, but the loop runs to the track's motoNum.
			  // The track count must not exceed it, and isAI, motoPos, motoAngle, curRoad,
			  // aiMotoID and nameList must all hold that many entries, since they share the index
			  // i.
			  AiMotoInfo            = new DalneroClass_AIInfo[DalneroClass_GameManager.motoNum];
			  AiMoto                = new GameObject[DalneroClass_GameManager.motoNum];
			
				// i is the starting-grid slot. isAI[i] decides whether the slot gets an AI bike or
				// the player's bike.
				for(int i =0 ; i< motoNum ; i++){
						if(DalneroClass_TrackData.All_Track[trackID].isAI[i]){
								// When there is no GameManager or loadAI is off, the AI slot is
								// skipped: AiMoto[i] stays null and AiMotoInfo[i] is left as it
								// was.
								if(DalneroClass_GameManager.instance != null){   //check if loda ai moto
											 if(DalneroClass_GameManager.instance.loadAI){
													AiMoto[i]  = (GameObject)GameObject.Instantiate(Resources.Load("moto/"+DalneroClass_MotoData.AllMoto[ aiMotoID[i] ].name));
													AiMoto[i].name = "AIMoto";
													AiMoto[i].transform.position = DalneroClass_TrackData.All_Track[trackID].motoPos[i];
													AiMoto[i].transform.eulerAngles = DalneroClass_TrackData.All_Track[trackID].motoAngle[i];
													
													DalneroClass_AIManager aiD = AiMoto[i].GetComponent<DalneroClass_AIManager>();
													if(aiD != null) {
															// Seeds the AI controller's curRoad from the track's
															// value for this slot.
															aiD.curRoad = DalneroClass_TrackData.All_Track[trackID].curRoad[i];
													}//if
                           
													AiMotoInfo[i].name = nameList[i];
											        // One random index gives both the country name and
											        // countryID, so the two always agree.
											        int country = Random.Range(0, DalneroClass_BikerData.countryName.Length);
											        AiMotoInfo[i].country = DalneroClass_BikerData.countryName[country];
											        AiMotoInfo[i].countryID  = country;
											     }
								}//if
						}else{    //load player moto
								playerMoto  = (GameObject)GameObject.Instantiate(Resources.Load("moto/"+DalneroClass_MotoData.AllMoto[playerMotoID].name));
								playerMoto.name = "playerMoto";
								//set the  arrow render
								Transform[] trans = playerMoto.GetComponentsInChildren<Transform>();
								// GetComponentsInChildren includes the root's own Transform, so
								// the whole bike, root included, moves to the PlayerMoto layer.
								for(int j=0; j< trans.Length; j++){
										trans[j].gameObject.layer = LayerMask.NameToLayer("PlayerMoto");
								}//for
								// The player's bike is the same prefab type as the AI bikes, so
								// the controller's isAI flag is cleared and the AIManager
								// component, if present, is disabled.
								playerMoto.GetComponent<DalneroClass_MotoController_>().isAI = false;
								DalneroClass_AIManager playerD  = playerMoto.GetComponent<DalneroClass_AIManager>();
								if(playerD !=null){
										playerD.enabled = false;
								}
								
								playerMoto.transform.position = DalneroClass_TrackData.All_Track[trackID].motoPos[i];
								playerMoto.transform.eulerAngles = DalneroClass_TrackData.All_Track[trackID].motoAngle[i];
								// Storing the player in the same array makes AiMoto list every
								// rider by grid slot.
								AiMoto[i] = playerMoto;
								AiMotoInfo[i].name = DalneroClass_GameData_.playerName;
								// The country comes from the player biker chosen by
								// CurCorlourIndex; countryID is not set for the player's slot.
								AiMotoInfo[i].country = DalneroClass_BikerData.countryName[DalneroClass_BikerData.playerBiker[ DalneroClass_WholeData.CurCorlourIndex ].countryID ];
						}//else
				 
				}//for	
			
		}
		

		
		//This function just like main function in this class. Decide every scene's objects to load. Please call this function when you want to load a scene. 
		public static void loadScene(int trackID,int playerMotoID, int[] aiMotoID, bool isGoodDevice){
			   // Order: track, extra collider, high-load objects (good devices only), bikes,
			   // lightmap, light probes, sky, ambient colour, mini map.
			   loadTrack_Id(trackID);
			   loadExtraCollider( trackID);
			
			//High device will load the extra object where look better.
			   if( isGoodDevice){      
			        loadHighLoad(trackID);
			   }
			   loadMoto(playerMotoID,aiMotoID,trackID);
			
			//LightMap&Light Probe.
			   loadLightMap(trackID);
               LoadThisLightProbes_(trackID);

			   loadSkyBox(trackID);

			   setScene_RenderColor(trackID);
			   loadSmallMap(trackID);
            

		}


        //Load track's sky. Select load by the thisTrackID's skyBoxName (FogPlane).
        private static void loadSkyBox(int trackID)
        {
            // Has no "null" check; the texture is put on the object named "sky" in the scene, if
            // one exists.
            Texture skyBoxTex = Resources.Load("skyBox/" + DalneroClass_TrackData.All_Track[trackID].skyBoxName) as Texture;
            GameObject skyBoxObj = GameObject.Find("sky");
            if (skyBoxObj != null)
            {
                // sharedMaterial changes the material itself, so every renderer using that
                // material shows the new texture.
                skyBoxObj.renderer.sharedMaterial.mainTexture = skyBoxTex;
     
            }
        }
		
		//Load the scenes by the Id of track!
		private static void loadTrack_Id(int trackID){
			   // The track prefab is named by the table entry's name and kept in CurrentTrackObj
			   // for other scripts.
			   CurrentTrackObj = (GameObject)GameObject.Instantiate( Resources.Load("track/"+DalneroClass_TrackData.All_Track[trackID].name) );
 			   CurrentTrackObj.transform.position = DalneroClass_TrackData.All_Track[trackID].pos;
 			   CurrentTrackObj.transform.eulerAngles = DalneroClass_TrackData.All_Track[trackID].angle;
		}
		
		//Chang the game renderColor(there color will affect your textures) by trackID
		private static void setScene_RenderColor(int trackID){
			// Sets the scene's ambient light to the track's renderColor.
			RenderSettings.ambientLight = DalneroClass_TrackData.All_Track[trackID].renderColor;
		}
	
	
}

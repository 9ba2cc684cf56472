/*
 * Keeps game progress as named PlayerPrefs entries behind static helpers: counters for points,
 * money and recycles, plus oil, hydrogen, timers and a checkpoint. Placed devices, placed objects
 * and a 20 by 10 map grid go through PlayerPrefsX as arrays. Adders read the stored value, add to
 * it and write it back, while setters overwrite it. Objects are saved as parallel per-component
 * arrays that the getters zip back together by index, so those arrays must stay the same length.
 * resetTemp clears part of the counters, and resetAll erases every key.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object= UnityEngine.Object;
using Array = UnityScript.Lang.Array;
using System.Runtime.CompilerServices;
[Serializable]
public class utils : MonoBehaviour {
	
	public static string lastLoaded = string.Empty;
	
	// ADDERS WITH NUMBERS	
		public static void addComPoints(int i) {
			// A missing key reads as 0, so the first call stores just the amount. This total is
			// not clamped and can drop below zero, unlike the other adders.
			int current = PlayerPrefs.GetInt("tempComPoints");
			current += i;
			print("added: " + current);
			PlayerPrefs.SetInt("tempComPoints", current);
		}
		public static void addComPoints (string str) {
			int current = PlayerPrefs.GetInt("tempComPoints");
			// The text is parsed with UnityBuiltins.parseInt and then added the same way as in the
			// int overload.
			int amt = UnityBuiltins.parseInt(str);
			current += amt;
			print("added: " + current);
			PlayerPrefs.SetInt("tempComPoints", current);						
		}
		public static void addMoney(string str) {
			int current = PlayerPrefs.GetInt("tempMoney");
			int amt = UnityBuiltins.parseInt(str);
			current += amt;
			// The total never goes below zero: with 50 stored, adding "-80" stores 0.
			if(current <= 0) {
				current = 0;
			}
			PlayerPrefs.SetInt("tempMoney", current);
		}
		
		
		public static void addMoney(int i) {
			int current = PlayerPrefs.GetInt("tempMoney");
			current += i;
			if(current <= 0) {
				current = 0;
			}
			PlayerPrefs.SetInt("tempMoney", current);
		}
		
		public static void addRecyclePoints(int i) {
			int current = PlayerPrefs.GetInt("tempRecyclePoints");
			current += i;
			
			if(current <= 0) {
				current = 0;
			}
			
			PlayerPrefs.SetInt("tempRecyclePoints", current);
		}
		
		public static void addRecyclePoints(string str) {
			int current = PlayerPrefs.GetInt("tempRecyclePoints");
			int amt = UnityBuiltins.parseInt(str);
			current += amt;
			
			if(current <= 0) {
				current = 0;
			}
			
			PlayerPrefs.SetInt("tempRecyclePoints", current);
		}
		
		public static void addRecycles(int i) {
			int current = PlayerPrefs.GetInt("tempRecycles");
			current += i;
			
			if(current <= 0) {
				current = 0;
			}
			PlayerPrefs.SetInt("tempRecycles", current);
		}
		
		public static void addRecycles(string str) {
			
			int current = PlayerPrefs.GetInt("tempRecycles");
			int amt = UnityBuiltins.parseInt(str);
			current += amt;
			if(current <= 0) {
				current = 0;
			}
			PlayerPrefs.SetInt("tempRecycles", current);
		}
		
	
	
	
	// SETTERS WITH NUMBERS
		public static void setComPoints(int i) {
			
			if(i < 0) {
				i = 0;	
			}
			
			PlayerPrefs.SetInt("tempComPoints", i);
		}
		
		public static void setComPoints(string str) {
			int amt = UnityBuiltins.parseInt(str);
			if(amt < 0) {
				amt = 0;	
			}
			
			PlayerPrefs.SetInt("tempComPoints", amt);			
		}
		
		
		public static void setMoney(int i) {
			// Unlike the other setters, this stores money as given, negatives included.
			PlayerPrefs.SetInt("tempMoney", i);
		}
		
		public static void setMoney(string str) {
			int amt= UnityBuiltins.parseInt(str);
			PlayerPrefs.SetInt("tempMoney", amt);			
		}
		
		public static void setRecyclePoints(int i) {
			
			if(i < 0) {
				i = 0;	
			}
			
						
			PlayerPrefs.SetInt("tempRecyclePoints", i);
		}
		
		public static void setRecyclePoints(string str) {
			int amt = UnityBuiltins.parseInt(str);
			if(amt < 0) {
				amt = 0;	
			}
			
			PlayerPrefs.SetInt("tempRecyclePoints", amt);			
		}
		
		public static void setRecycles(int i) {
			
			if(i < 0) {
				i = 0;	
			}
			
			PlayerPrefs.SetInt("tempRecycles", i);
		}
		
		public static void setRecycles(string str) {
			int amt = UnityBuiltins.parseInt(str);
			if(amt < 0) {
				amt = 0;	
			}
			
			PlayerPrefs.SetInt("tempRecycles", amt);			
		}
	
	
	
	// GETTERS
		public static int getComPoints() {
			return PlayerPrefs.GetInt("tempComPoints");
		}
		
		public static int getMoney() {
			return PlayerPrefs.GetInt("tempMoney");
		}
		
		public static int getRecyclePoints() {
			return PlayerPrefs.GetInt("tempRecyclePoints");	
		}
		
		public static int getRecycles() {
			return PlayerPrefs.GetInt("tempRecycles");
			
		}
	
	//OTHER
		public static void getCustomPoints(string keyName, int i) {
			// Writes i under the key given by the caller and returns nothing.
			PlayerPrefs.SetInt(keyName, i);	
		}	
		
	
		//VECTOR 3 OBJECTS
		public static void setCheckpoint(Vector3 v) {
			PlayerPrefsX.SetVector3("tempCheckpointLocation", v);
		}
		
		public static Vector3 getCheckpoint() {
			
			return PlayerPrefsX.GetVector3("tempCheckpointLocation");
			
		}
	// END OF VECTOR 3 OBJECTS
	
	//OIL
		public static void setOil(int i) {
			
			PlayerPrefs.SetInt("remainingOil", i);
		}
		
		public static int getOil() {
			return PlayerPrefs.GetInt("remainingOil");	
		}
		
	//HYDROGEN

		public static void setHydrogen(int i) {
			PlayerPrefs.SetInt("Hydrogen", i);
		}
	
		public static int getHydrogen() {
			return 	PlayerPrefs.GetInt("Hydrogen");
		}
		
	//Timer
		
		public static void setCurrentTime(float val) {
			PlayerPrefs.SetFloat("currentTime", val);	
		}	
		
		public static float getCurrentTime() {
			return PlayerPrefs.GetFloat("currentTime");	
		}

		public static void setLastTime(float val) {
			PlayerPrefs.SetFloat("LastTime", val);	
		}
		
		public static float getLastTime () {
			return PlayerPrefs.GetFloat("LastTime");
		}

		
	//DEVICES - placed in scene
		
		public static void saveDevices(GameObject[] objs, string[] pG, int[] info) {
			
			// Tags map to the same codes saveObjects uses, PANEL 3 and WIND 4. Any other tag
			// leaves its slot at the int default of 0.
			int[] types = new int[objs.Length];
			
			for(int i = 0; i < objs.Length; i++) {
				if(objs[i].tag == ("PANEL")) {
					types[i] = 3;
					
				} else if(objs[i].tag == ("WIND")) {
					types[i] = 4;	
				}
				
			}
			
	
			// This writes the same objectType key as saveObjects, so whichever of the two runs
			// last decides what getObjectsType and getDevices return.
			PlayerPrefsX.SetIntArray("objectType", types);
			PlayerPrefsX.SetStringArray("parentGrid", pG, '$');
			PlayerPrefsX.SetIntArray("objectValues", info);
			
		}
		
		public static Array getDevices() {
			
			Array arr = new Array();
			
			int[] types = PlayerPrefsX.GetIntArray("objectType");
			string[] pg = PlayerPrefsX.GetStringArray("parentGrid", '$');
			int[] info = PlayerPrefsX.GetIntArray("objectValues");
			
			// Callers receive the three arrays in this order: types, parent grid strings, then
			// values.
			arr.push(types);	
			arr.push(pg);
			arr.push(info);
			
			return arr;
			
		}
		
		
	// OBJECTS - placed in scene
		
		public static void saveObjects(GameObject[] objs, float[] times) {
			
			Array xArr = new Array();
			Array yArr = new Array();
			Array zArr = new Array();
			
			Array rxArr = new Array();
			Array ryArr = new Array();
			Array rzArr = new Array();
			
			Array sxArr = new Array();
			Array syArr = new Array();
			Array szArr = new Array();

			Array typeArr = new Array();
			
			// Each object adds one entry to each of the nine transform arrays, so entry i in every
			// array belongs to the same object.
			foreach(var obj in objs) {
				
				xArr.push(obj.transform.position.x);
				yArr.push(obj.transform.position.y);
				zArr.push(obj.transform.position.z);		
				
				
				// Rotation is kept as Euler angles, which getObjectsRotation hands back as a
				// Vector3 rather than a quaternion.
				rxArr.push(obj.transform.eulerAngles.x);
				ryArr.push(obj.transform.eulerAngles.y);
				rzArr.push(obj.transform.eulerAngles.z);	
				
				sxArr.push(obj.transform.localScale.x);
				syArr.push(obj.transform.localScale.y);
				szArr.push(obj.transform.localScale.z);	
				
				
				// A type is pushed only for these four tags. An object with any other tag adds no
				// entry, and the type array then no longer lines up by index with the transform
				// arrays.
				switch(obj.tag) {
					case "ANALYZER":
						typeArr.push(1);	
						break;
					case "LIDAR":	
						typeArr.push(2);	
						break;
					case "PANEL":
						typeArr.push(3);	
						break;
					case "WIND":
						typeArr.push(4);	
						break;					
				}
				
				
			}
			
			float[] tempStoreX = convertToFloat(xArr);
			float[] tempStoreY = convertToFloat(yArr);
			float[] tempStoreZ = convertToFloat(zArr);			

			float[] tempStoreRX = convertToFloat(rxArr);
			float[] tempStoreRY = convertToFloat(ryArr);
			float[] tempStoreRZ = convertToFloat(rzArr);			
			
			float[] tempStoreSX = convertToFloat(sxArr);
			float[] tempStoreSY = convertToFloat(syArr);
			float[] tempStoreSZ = convertToFloat(szArr);						

			
			PlayerPrefsX.SetFloatArray("objectX", tempStoreX);
			PlayerPrefsX.SetFloatArray("objectY", tempStoreY);
			PlayerPrefsX.SetFloatArray("objectZ", tempStoreZ);
			
			PlayerPrefsX.SetFloatArray("objectRX", tempStoreRX);
			PlayerPrefsX.SetFloatArray("objectRY", tempStoreRY);
			PlayerPrefsX.SetFloatArray("objectRZ", tempStoreRZ);
			
			PlayerPrefsX.SetFloatArray("objectSX", tempStoreSX);
			PlayerPrefsX.SetFloatArray("objectSY", tempStoreSY);
			PlayerPrefsX.SetFloatArray("objectSZ", tempStoreSZ);
			
			// times is written as passed, with no check that it has one entry per object.
			PlayerPrefsX.SetFloatArray("times", times);
			
			int[] tempStore = convertToInt(typeArr);
			PlayerPrefsX.SetIntArray("objectType", tempStore);
			
		}
		
		public static Vector3[] getObjectsPosition() {
	
			Vector3[] objs = null;
			
			float[] transX = PlayerPrefsX.GetFloatArray("objectX");
			float[] transY = PlayerPrefsX.GetFloatArray("objectY");
			float[] transZ = PlayerPrefsX.GetFloatArray("objectZ");		
				
				
				// The result length comes from the X array, so Y and Z must hold at least as many
				// entries.
				objs = new Vector3[(transX).Length];
				for(int i = 0; i < (transX).Length; i++) {
					objs[i] = new Vector3(transX[i], transY[i], transZ[i]);	
				}	
				
			return objs;
		}
		
		public static Vector3[] getObjectsRotation () {
			
			Vector3[] objs = null;
			
			float[] rotX = PlayerPrefsX.GetFloatArray("objectRX");
			float[] rotY = PlayerPrefsX.GetFloatArray("objectRY");
			float[] rotZ = PlayerPrefsX.GetFloatArray("objectRZ");		
			
			objs = new Vector3[(rotX).Length];
			for(int i = 0; i < (rotX).Length; i++) {
				objs[i] = new Vector3(rotX[i], rotY[i], rotZ[i]);	
			}
			
			return objs;
			
		}
		
		public static Vector3[] getObjectsScale() {
			Vector3[] objs = null;
			
			float[] scaX = PlayerPrefsX.GetFloatArray("objectSX");
			float[] scaY = PlayerPrefsX.GetFloatArray("objectSY");
			float[] scaZ = PlayerPrefsX.GetFloatArray("objectSZ");		
			
			objs = new Vector3[scaX.Length];
			for(int i = 0; i < (scaX).Length; i++) {
				objs[i] = new Vector3(scaX[i], scaY[i], scaZ[i]);
			}
			return objs;
			
		}
		
		public static float[] getObjectsTime() {
			return PlayerPrefsX.GetFloatArray("times");
		}
		
		public static int[] getObjectsType() {
			return PlayerPrefsX.GetIntArray("objectType");
		}

		
			
			
	//GRID - MAP FRAGMENTING
		
			public static void saveGrid(string[,] array) {
				
				// The flat array is sized from the total element count, while the loops read
				// exactly 20 rows of 10, so the input must be at least 20 by 10.
				string[] mySAS = new string[(array).Length];
				
				for(int i = 0; i < 20; i ++) {
					for(int j = 0; j < 10; j++) {
						// Flattening is row-major: cell (2, 3) lands at 3 + 2 * 10 = 23.
						mySAS[j + (i * 10)] = (string)array.GetValue(i, j);
					}
					
				}
				
				// Index 10 is the first cell of the second row.
				print("saved " + mySAS[10]);
				PlayerPrefsX.SetStringArray("gridArray", mySAS, '$');
				
			}
			
			public static string[,] getGrid() {
				
				string[] strArr = PlayerPrefsX.GetStringArray("gridArray", '$');
				
				
				print ((strArr).Length);
				
				// An empty stored array returns null instead of a grid, so callers must check for
				// null.
				if((strArr).Length == 0) {
					return null;
				}
				
				// The grid is rebuilt at a fixed 20 by 10, reading index j + i * 10 as saveGrid
				// wrote it. Fewer than 200 stored entries throws an IndexOutOfRangeException.
				string[,] returnArr = new string[20,10];
				
				
				for(int i = 0; i < 20; i ++) {
					for(int j = 0; j < 10; j++) {
						returnArr.SetValue(strArr[j + (i * 10)], i, j);
					}
				}
				
					print ("got: " + returnArr.GetValue(5,5));
					
					return returnArr;
				
				
			}
	
	
		public static int[] convertToInt(Array arr) {
			int size = arr.length;
			int[] tempArr = null;
			
			tempArr = new int[size];
	
			for(int i = 0; i < size; i++) {
				// Each element is unboxed to int; saveObjects pushes only int literals into the
				// array it passes here.
				tempArr[i] = RuntimeServices.UnboxInt32(arr[i]);
			}
			
			return tempArr;
		}
	
		public static float[] convertToFloat(Array arr) {
			int size = arr.length;
			float[] tempArr = null;
			
			tempArr = new float[size];
	
			for(int i = 0; i < size; i++) {
				// saveObjects fills these arrays only with float transform components.
				tempArr[i] = RuntimeServices.UnboxSingle(arr[i]);
			}
			
			return tempArr;
				
		}
		
	
		
		
	//RESET
		public static void resetTemp() {
			
			
			// Clears recycle points, money, com points and the checkpoint. Recycles, oil,
			// hydrogen, timers and saved objects keep their values.
			PlayerPrefs.SetInt("tempRecyclePoints", 0);
			PlayerPrefs.SetInt("tempMoney", 0);
			PlayerPrefs.SetInt("tempComPoints", 0);		
			PlayerPrefsX.SetVector3("tempCheckpointLocation", new Vector3(0,0,0));
			
		}
		
		public static void resetAll() {
			// Deletes every PlayerPrefs key, including the menu's saved player and car placement
			// and save time.
			PlayerPrefs.DeleteAll();	
		}
			
			
	public virtual void Main() {
	}
}

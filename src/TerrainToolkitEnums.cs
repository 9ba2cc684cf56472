/*
 * Declares an empty component class and an enum naming three terrain feature kinds.
 */
using System;
using sys = System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class TerrainToolkitEnums : MonoBehaviour {
}
[Serializable]
public enum FeatureType : int {
	Mountains,
	Hills,
	Plateaus,
}

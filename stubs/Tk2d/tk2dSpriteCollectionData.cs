// Stand-in for 2D Toolkit's tk2dSpriteCollectionData: only named by src/tk2dRuntime/ISpriteCollectionForceBuild.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour { }

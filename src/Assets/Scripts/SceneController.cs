/*
 * Holds the scene-wide references other scripts read: the pause flag, the Ranger, the animals
 * root, item transforms and canyon spawn points. Its quality flags are set once, in Awake.
 */
using UnityEngine;

public class SceneController : MonoBehaviour {

	[Header("Game State")]
	public bool			GamePaused;
	public bool			MobileVersion;
	public bool			HighestVersion;
	public bool			ShadowsOn;

	[Header("Scene Parts")]
	public Transform	RangerTransform;
	public GameObject	AnimalsObj;
	public Transform	GasCanisterTrans;
	public Transform[]	ProxMineTrans = new Transform[4];

	[Header("Canyon Run")]
	public int			CanyonSpawnMax;
	public Transform[]	CanyonSpawnTransform = new Transform[20];
	public int			CanyonSvannahMax;
	public Transform[]	CanyonSvannahTransform = new Transform[20];

	void Awake ()
	{
		// Quality level the loader applied: 0 low, 1 normal, 2 high
		int QualityLevel = QualitySettings.GetQualityLevel ();
		// At level 0 both flags are false. At level 1 only shadows are on. At level 2 or above
		// both are true.
		ShadowsOn = QualityLevel > 0;
		HighestVersion = QualityLevel >= 2;
	}
}

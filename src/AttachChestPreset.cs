/*
 * When the static ChestBehaviour.crane flag is set on enable, spawns one randomly picked prefab
 * from demPrefabz as a child and calls its ChestsPreset.Init. Disabling calls Disable on that
 * instance and destroys it.
 */
using UnityEngine;

public class AttachChestPreset : MonoBehaviour {
    private GameObject _prefab;
    public  GameObject[] demPrefabz;
	
    void OnEnable () {
	 if (ChestBehaviour.crane)
	 {
		_prefab = Instantiate( demPrefabz[ Random.Range(0, demPrefabz.Length) ],
                                    transform.position,
                                    Quaternion.identity) as GameObject;
		_prefab.transform.parent = transform;
		_prefab.GetComponent<ChestsPreset>().Init();
     }
	}
    void OnDisable()
    {
        if (_prefab != null)
        {
            _prefab.GetComponent<ChestsPreset>().Disable();
            Destroy(_prefab);
        }
    }
}

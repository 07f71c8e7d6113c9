/*
 * On enable, shows the time-attack object only in TIME_ATACK gameplay mode and hides it otherwise.
 */
using UnityEngine;

public class SummaryControler : MonoBehaviour
{
    public GameObject OnTimeAtackObject;

    void OnEnable()
    { OnTimeAtackObject.SetActive(SingletonBehaviour<GameplayManager>.Instance.type == GameplayManager.GameplayMode.TIME_ATACK);
        
    }
}

/*
 * Hides the listed objects at start and shows them when an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class MonsterTrigger : MonoBehaviour {
    
    public GameObject[] npcsToTrigger;

    private void Start()
    {
        if (npcsToTrigger[0])
        {
            foreach (var npc in npcsToTrigger)
            {
                npc.SetActive(false);
            }
        }
    }
    
    private void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Player")
        {
            // Only the first entry is tested, so a null or destroyed first object skips activation
            // and leaves the trigger in place.
            if(npcsToTrigger[0])
            {
                foreach (var npc in npcsToTrigger)
                {
                    npc.SetActive(true);
                }
                
                Destroy(transform.gameObject);
            }
        }
    }
}

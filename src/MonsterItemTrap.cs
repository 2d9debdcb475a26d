/*
 * Hides the listed objects when the scene starts and can show them again, acting only when the
 * first array entry exists.
 */
using UnityEngine;

public class MonsterItemTrap : MonoBehaviour
{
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

    private void ActivateObject()
    {
        if (npcsToTrigger[0])
        {
            foreach (var npc in npcsToTrigger)
            {
                npc.SetActive(true);
            }
        }
    }
}

/*
 * Removes passenger objects the car drives into. Picking up the one tagged LastPeople also calls
 * KillOrStartEngine on every car controller in the scene whose canControl is set; the controllers
 * are found fresh on each call.
 */
using UnityEngine;

public class PickPassangers : MonoBehaviour
{
    RCC_CarControllerV3[] carControllers;

    void EngineOnOff()
    {
        carControllers = FindObjectsOfType<RCC_CarControllerV3>();
        for (int i = 0; i < carControllers.Length; i++)
        {
            if (carControllers[i].canControl)
            {
                carControllers[i].KillOrStartEngine();
            }

        }
    }
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "People")
            Destroy(Other.gameObject);
        else if (Other.gameObject.tag == "LastPeople")
        {
            Destroy(Other.gameObject);
            EngineOnOff();
        }

    }

}

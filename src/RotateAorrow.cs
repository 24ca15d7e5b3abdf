using UnityEngine;

public class RotateAorrow : MonoBehaviour
{
    private int count;



    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;

        // Bobbing counts frames: count 0 to 29 moves up 30 steps of 0.025, 30 to 59 moves down 30
        // steps, 60 restarts. Its speed follows frame rate, while the spin uses deltaTime at 8
        // degrees per second.
        if (count < 30)
        {
            pos.y += 0.025f;
            count += 1;
        }
        else if (count >= 30)
        {
            pos.y -= 0.025f;
            count += 1;
        }
        if (count == 60)
        {
            count = 0;
        }


        transform.position = pos;
        transform.Rotate(0, 0, 8 * Time.deltaTime);


    }
}

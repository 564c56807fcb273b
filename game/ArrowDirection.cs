/*
 * Turns this object, used as an arrow, toward a target, chosen each frame from the PlayerPrefs
 * integers "Counter_arrow", "loadlevel" and "camera_forward". While the counter is 0, the arrow is
 * placed at a level-specific offset from player[0] and turned toward target[0]. Counter values 1
 * to 3 leave the position alone and turn it toward target[1] to target[3]. Start resets both
 * counters to 0, and Update rereads every key each frame, so later writes take effect on the next
 * frame.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
    public GameObject[] player;

    public Transform[] target;

    public float rotationSpeed;

    private bool length_bool;

    private void Start()
    {
        PlayerPrefs.SetInt("camera_forward", 0);
        PlayerPrefs.SetInt("Counter_arrow", 0);
        // This overrides any inspector value for the turn speed.
        rotationSpeed = 3f;
        length_bool = true;
    }

    private void Update()
    {
        // Any non-zero value other than 1, 2 or 3 (for example 4 or -1) leaves the arrow unchanged
        // for that frame.
        int arrowCounter = PlayerPrefs.GetInt("Counter_arrow");
        if (arrowCounter != 0)
        {
            if (arrowCounter == 1)
            {
                // Slerp with t = rotationSpeed * deltaTime eases the turn rather than turning at a
                // fixed rate: at speed 3 and 60 fps, t is 0.05, so each frame closes about 5% of
                // the remaining angle.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[1].position - transform.position), rotationSpeed * Time.deltaTime);
            }
            else
            {
                if (arrowCounter == 2)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[2].position - transform.position), rotationSpeed * Time.deltaTime);
                }
                else
                {
                    if (arrowCounter == 3)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[3].position - transform.position), rotationSpeed * Time.deltaTime);
                    }
                }
            }
        }
        else
        {
            // With the counter at 0, the arrow follows player[0]. Levels 3 and 8 do not move it.
            if (PlayerPrefs.GetInt("loadlevel") == 1 || PlayerPrefs.GetInt("loadlevel") == 10)
            {
                print("dino level 1");
                transform.position = new Vector3(player[0].transform.position.x + 2f, player[0].transform.position.y + 5f, player[0].transform.position.z + 3f);
            }
            else
            {
                if (PlayerPrefs.GetInt("loadlevel") == 2 || PlayerPrefs.GetInt("loadlevel") == 4 || PlayerPrefs.GetInt("loadlevel") == 7 || PlayerPrefs.GetInt("loadlevel") == 9)
                {
                    print("truck level");
                    // "camera_forward" at 0 puts the arrow higher, 10 units up and 2 to the side.
                    // Any other value puts it 4 up and 15 along z.
                    if (PlayerPrefs.GetInt("camera_forward") == 0)
                    {
                        transform.position = new Vector3(player[0].transform.position.x + 2f, player[0].transform.position.y + 10f, player[0].transform.position.z);
                    }
                    else
                    {
                        transform.position = new Vector3(player[0].transform.position.x, player[0].transform.position.y + 4f, player[0].transform.position.z + 15f);
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("loadlevel") == 5)
                    {
                        transform.position = new Vector3(player[0].transform.position.x, player[0].transform.position.y + 4f, player[0].transform.position.z - 3f);
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("loadlevel") == 6)
                        {
                            transform.position = new Vector3(player[0].transform.position.x + 4f, player[0].transform.position.y + 4f, player[0].transform.position.z + 3f);
                        }
                        else
                        {
                            if (PlayerPrefs.GetInt("loadlevel") == 3)
                            {
                                // Level 3 only doubles the turn speed and keeps the arrow's
                                // current position.
                                rotationSpeed = 6f;
                            }
                            else
                            {
                                if (PlayerPrefs.GetInt("loadlevel") == 8)
                                {
                                    // The counter switch only shows from the next frame, which
                                    // turns toward target[2]. In this frame the arrow still turns
                                    // toward target[0].
                                    PlayerPrefs.SetInt("Counter_arrow", 2);
                                }
                            }
                        }
                    }
                }
            }
            // This runs after repositioning, so the look direction is measured from the new
            // position.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[0].position - transform.position), rotationSpeed * Time.deltaTime);
        }
    }
}

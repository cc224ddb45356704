/*
 * Points a light image in one of five directions: dirIndex 1 to 5 picks an angle from
 * posLightRotate, so 2 gives 42 degrees and 4 gives -42. turnOn snaps to the angle. switchLight
 * calls turnOn when the light is off, turns it off for 0, and otherwise rotates the lit image over
 * 0.4 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJGameLightController : MonoBehaviour
{
    public Image light;

    private readonly Vector3[] posLightRotate = {
                                           new Vector3(0, 0, 74),
                                           new Vector3(0, 0, 42),
                                           new Vector3(0, 0, 0),
                                           new Vector3(0, 0, -42),
                                           new Vector3(0, 0, -74)
                                       };

    // Use this for initialization
    void Start()
    {
        this.turnOff();
    }

    public void turnOff()
    {
        light.enabled = false;
    }

    public void turnOn(int dirIndex)
    {
        light.enabled = true;
        if (dirIndex >= 1 && dirIndex <= 5)
        {
            this.transform.localRotation = Quaternion.Euler(posLightRotate[dirIndex - 1]);
        }
        else
        {
            this.turnOff();
            print("参数错误!");
        }
    }

    public void switchLight(int dirIndex)
    {
        if (!light.enabled && dirIndex != 0)
        {
            this.turnOn(dirIndex);
            return;
        }
        if (dirIndex == 0)
        {
            turnOff();
            return;
        }
        Vector3 newAngle;
        if (dirIndex >= 1 && dirIndex <= 5)
        {
            newAngle = posLightRotate[dirIndex - 1];
        }
        else
        {
            // An index outside 1 to 5 while the light is on rotates it to 0 degrees instead of
            // turning it off.
            newAngle = new Vector3(0, 0, 0);
        }
        SC_Tween.DORotate(this.transform, newAngle, 0.4f, DG.Tweening.RotateMode.Fast);
    }
}

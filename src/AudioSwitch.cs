/*
 * Toggles the game's global audio on and off when the player clicks or taps an object tagged
 * SoundSwitch. This object's own texture serves as both the on/off icon and the stored state. A
 * ray from guiCam through the pointer picks the object, and the current texture decides whether
 * the volume drops to 0 or goes back to 1.
 */
using System;
using UnityEngine;
[Serializable]
public class AudioSwitch : MonoBehaviour
{
    public Texture2D soundOn;
    public Texture2D soundOff;
    public Camera guiCam;
    public AudioSwitch()
    {
    }

    public virtual void Start()
    {
        // Starting state is sound on, so the icon and the listener volume agree from the first
        // frame.
        base.renderer.material.mainTexture = soundOn;
        AudioListener.volume = 1f;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 100f)) {
                print("ray");
                // A hit on any object tagged SoundSwitch toggles this component's texture,
                // whichever tagged object was actually hit.
                if (hit.collider.gameObject.tag == "SoundSwitch") {
                    print("Sound");
                    // If the texture is neither icon, neither branch runs and nothing changes.
                    if (base.renderer.material.mainTexture == soundOn) {
                        base.renderer.material.mainTexture = soundOff;
                        AudioListener.volume = 0f;
                    } else if (base.renderer.material.mainTexture == soundOff) {
                        base.renderer.material.mainTexture = soundOn;
                        AudioListener.volume = 1f;
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}

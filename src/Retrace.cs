/*
 * Moves this object each frame from a joystick and the arrow keys, then clamps it to a box, x from
 * -10 to 10 and y from -5 to 5. After that, a left click inside a rectangle measured from the
 * screen centre casts a ray from the main camera. If the ray hits a "Tile", the tile's name is
 * recorded and sent to the PlayManager object's ExamineBlock handler. Start must run before
 * Update, because Update reads jStick.
 */
using UnityEngine;

[System.Serializable]
public class Retrace : MonoBehaviour
{
    public float speed = 0.1f;
    public string userString;
    public string userBlock;
    public bool start;
    public Color userCol;
    public Texture2D pinkTexture;
    public float lastClickTime;
    public float catchTime = 0.25f;

    public Joystick jStick;
    public GameObject joyStick;
    public float moveSpeed;

    public float startx; //preset variables set in the unity inspector menu *supposed to creat a detect area for the rope and then a command.*
    public float starty;
    public float widthx;
    public float widthy;

    public float mouseX;
    public float mouseY;

    public void Start ()
    {
        //found this at http://www.unifycommunity.com/wiki/index.php?title=Joystick it is a joystick controller for orientation and *supposedly* functions

        jStick = (Joystick)joyStick.GetComponent("Joystick");
    }

    public void Update ()
    {
        //Joystick
        Vector3 pos = transform.position;
        // The joystick offset is scaled by moveSpeed and applied once per frame, not per second.
        pos.x += jStick.position.x * moveSpeed;
        transform.position = pos;
        // The position is read again after x is written, so the y step builds on the updated
        // value.
        pos = transform.position;
        pos.y += jStick.position.y * moveSpeed;
        transform.position = pos;

        //Movement Key Controls

        if(Input.GetKey("up"))
        {
            // Each held arrow key adds a fixed speed per frame, so opposite keys held together
            // cancel out.
            pos = transform.position;
            pos.y += speed;
            transform.position = pos;
        }
        if(Input.GetKey("down"))
        {
            pos = transform.position;
            pos.y -= speed;
            transform.position = pos;
        }
        if(Input.GetKey("left"))
        {
            pos = transform.position;
            pos.x -= speed;
            transform.position = pos;
        }
        if(Input.GetKey("right"))
        {
            pos = transform.position;
            pos.x += speed;
            transform.position = pos;
        }

        //the following statements reset the values of the characters
        if(transform.position.x > 10)
        {
            // Clamping runs after all movement, so the frame ends inside the box; for example, x
            // 10.3 becomes 10.
            pos = transform.position;
            pos.x = 10;
            transform.position = pos;
        }
        if(transform.position.x < -10)
        {
            pos = transform.position;
            pos.x = -10;
            transform.position = pos;
        }
        if(transform.position.y > 5)
        {
            pos = transform.position;
            pos.y = 5;
            transform.position = pos;
        }
        if(transform.position.y < -5)
        {
            pos = transform.position;
            pos.y = -5;
            transform.position = pos;
        }

        // Integer division is used, so on an 800x600 screen a mouse at (500, 200) gives (100,
        // -100).
        mouseX = Input.mousePosition.x - Screen.width / 2;
        mouseY = Input.mousePosition.y - Screen.height / 2;

        // Edges are excluded, and only the frame the left button goes down counts.
        if (mouseX <= startx || mouseX >= startx + widthx || mouseY <= starty || mouseY >= starty + widthy || !Input.GetMouseButtonDown(0))
        {
            //do nothing
        }
        else
        {
            RaycastHit hit;

            if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 1000))
            {
                if (hit.collider.gameObject.tag == "Tile")
                {
                    // userString keeps every tile clicked, repeats included, while userBlock holds
                    // only the latest.
                    userString = userString + hit.collider.gameObject.name;
                    userBlock = hit.collider.gameObject.name;
                    GameObject.Find("PlayManager").SendMessage("ExamineBlock", hit.collider.gameObject.name);
                }
            }
        }
    }
}

/*
 * Moves the object on the ground plane while on-screen direction buttons are held, and gives it a
 * short physics push when a button is released. Pointer-down handlers set a flag, Update reads the
 * flags every frame and shifts the position along the object's own axes, and pointer-up clears the
 * flag and sets the Rigidbody velocity in that direction. Collision callbacks keep jumpPressed up
 * to date, which gates jumping. Touching the object named "Terrain" hands control to the scene's
 * GameLogic, which either shows its popUp or starts LoseGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallMovement : MonoBehaviour {

    /// <summary>
    /// There is one flag per direction button, and several can be true at once, so held buttons
    /// combine: forward and right together move diagonally at about 2.8 units per second.
    /// </summary>
    private bool moveForward;
    private bool moveBackward;
    private bool moveRight;
    private bool moveLeft;
    private float damping;
    /// <summary>
    /// Set on every collision entry and cleared on every exit; it starts true so the first jump
    /// works before any contact.
    /// </summary>
    public bool jumpPressed = true;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(moveForward == true)
        {
            // Scaling by Time.deltaTime keeps the speed at 2 units per second at any frame rate.
            transform.position += transform.forward * Time.deltaTime * 2f;
        }
        if (moveBackward == true)
        {
            transform.position -= transform.forward * Time.deltaTime * 2f;
        }
        if (moveRight == true)
        {
            transform.position += transform.right * Time.deltaTime * 2f;
        }
        if (moveLeft == true)
        {
            transform.position -= transform.right * Time.deltaTime * 2f;
        }
    }
    public void OnPointerDownForward()
    {
        moveForward = true;
    }
    public void OnPointerUpForward()
    {
        moveForward = false;
        // This replaces the whole velocity, including its vertical part, so the object carries on
        // at 2 units per second after release.
        AddVelocityForward();
    }

    public void OnPointerDownBackward()
    {
        moveBackward = true;
    }
    public void OnPointerDownRight()
    {
        moveRight = true;
    }
    public void OnPointerDownLeft()
    {
        moveLeft = true;
    }
    public void OnPointerUpBackward()
    {
        moveBackward = false;
        AddVelocityBackward();
    }
    public void OnPointerUpRight()
    {
        moveRight = false;
        AddVelocityRight();
    }
    public void OnPointerUpLeft()
    {
        moveLeft = false;
        AddVelocityLeft();
    }
    public void JumpButtonPressed()
    {
        if (jumpPressed == true)
        {
            // Sets the velocity rather than adding to it, so horizontal motion stops and every
            // jump starts at the same upward speed.
            GetComponent<Rigidbody>().velocity = new Vector3(0, 5.5f, 0);
        }
        
    }
    public void OnCollisionEnter(Collision col)
    {
        jumpPressed = true;
        if (col.gameObject.name == "Terrain")
        {
            // A second chance is offered only when the player has at least 5 gems and GameLogic
            // holds a non-zero last position; otherwise the loss routine starts.
            if (PlayerPrefs.GetInt("playerGems") >= 5 && GameObject.Find("ScriptManager").GetComponent<GameLogic>().lastPlayerPosition != Vector3.zero)
            {
                GameObject.Find("ScriptManager").GetComponent<GameLogic>().popUp.gameObject.SetActive(true);
            }
            else
            {
                StartCoroutine(GameObject.Find("ScriptManager").GetComponent<GameLogic>().LoseGame());
            }

        }
    }

    public void OnCollisionExit(Collision col)
    {
        // Leaving any surface clears the flag, even while another contact remains.
        jumpPressed = false;
    }

    public void AddVelocityForward()
    {
        GetComponent<Rigidbody>().velocity = transform.forward * 2;
    }

    public void AddVelocityBackward()
    {
        GetComponent<Rigidbody>().velocity = -transform.forward * 2;
    }

    public void AddVelocityRight()
    {
        GetComponent<Rigidbody>().velocity = transform.right * 2;
    }

    public void AddVelocityLeft()
    {
        GetComponent<Rigidbody>().velocity = -transform.right * 2;
    }
}

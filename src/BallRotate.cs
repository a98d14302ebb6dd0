/*
 * Turns the object about its Y axis while one finger drags sideways inside a middle screen band;
 * the pointer methods only set a flag.
 */
using UnityEngine;

public class BallRotate : MonoBehaviour {

    #region Variables
    bool rotate;
    Vector3 MouseStart;
    float angle;
    #endregion

 
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.touchCount == 1)
        {
            // The band spans 40% to about 67% of screen width: on a 1080-pixel screen, x must fall
            // between 432 and 720.
            if (Input.mousePosition.x > Screen.width / 2.5  )
            {
                if (Input.mousePosition.x < Screen.width / 1.5)
                {
                    Touch t = Input.GetTouch(0);
                    if (t.phase == TouchPhase.Moved)
                    {
                        transform.Rotate(0.0f, t.deltaPosition.x, 0.0f);
                    }
                }
            }
        }
       
    }

    public void OnPointerDownLeft()
    {
        rotate = true;
    }

    public void OnPointerUpLeft()
    {
        rotate = false;
    }
}

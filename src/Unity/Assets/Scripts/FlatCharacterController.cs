/*
 * Moves a character across the ground plane relative to the main camera and switches between walk
 * and idle sprite sets. Start caches camera-aligned axes. Each FixedUpdate reads the input axes,
 * optionally swaps and inverts them, and moves through CharacterController. It then picks an
 * animation from the direction of movement and advances a frame every 0.2 seconds.
 */
using UnityEngine;

public class FlatCharacterController : MonoBehaviour {
    private float movex;
    private float movey;
    public float moveSpeed = 3f;
    public bool swapXandY = true;
    public bool invertY;
    public bool invertX = true;

    public bool flipYAnim;
    public bool flipXAnim;

    /// <summary>
    /// lastWalkDirection decides which idle set plays when the character stops. lastState keeps the
    /// animation from restarting on every step while the direction stays the same.
    /// </summary>
    private string lastWalkDirection = "front";
    private string lastState = "idle";

    public Sprite[] frontWalkSprites;
    public Sprite[] frontIdleSprites;
    public Sprite[] leftWalkSprites;
    public Sprite[] leftIdleSprites;
    public Sprite[] rightWalkSprites;
    public Sprite[] rightIdleSprites;
    public Sprite[] backWalkSprites;
    public Sprite[] backIdleSprites;
    private Sprite[] currentAnim;
    private int animationFrame;


    private SpriteRenderer render;
    private float frameRate = .2f;

    private Vector3 vertical;
    private Vector3 horizontal;

    private float currentTime;

	// Use this for initialization
	void Start () {
        render = gameObject.GetComponent<SpriteRenderer>();
        currentAnim = frontIdleSprites;


        setCamera();
	}

    /// <summary>
    /// Zeroing y and normalising keeps movement horizontal even with a tilted camera. The axes are
    /// read only in Start, so the controller does not follow a camera that moves later.
    /// </summary>
    void setCamera()
    {
        vertical = Camera.main.transform.forward;
        vertical.y = 0;
        vertical = Vector3.Normalize(vertical);
        Debug.Log(vertical.ToString());

        horizontal = Camera.main.transform.right;
        horizontal.y = 0;
        horizontal = Vector3.Normalize(horizontal);
        Debug.Log(horizontal.ToString());
    }

	void FixedUpdate () {
        movex = Input.GetAxis("Horizontal");
        movey = Input.GetAxis("Vertical");

        // Swapping and inverting map the input onto the camera's orientation. With the defaults, x
        // takes the negated vertical axis and y takes the horizontal axis.
        if (swapXandY)
        {
            float temp = movex;
            movex = movey;
            movey = temp;
        }

        if (invertY)
        {
            movey *= -1;
        }

        if (invertX)
        {
            movex *= -1;
        }

        // Diagonal input is scaled by 1/√2, so full input of 1 on both axes becomes about 0.707
        // each and the combined length stays 1.
        if (movex != 0 && movey != 0) {
            movex /= Mathf.Sqrt(2);
            movey /= Mathf.Sqrt(2);
        }

        // Move receives a displacement per call with no Time.deltaTime factor, so speed is
        // moveSpeed units per physics step.
        gameObject.GetComponent<CharacterController>().Move(new Vector3(moveSpeed * (horizontal.x * movex + vertical.x * movey), 0, moveSpeed * (horizontal.z * movex + vertical.z * movey)));

        // Horizontal movement takes precedence when both axes are nonzero. With flipXAnim false,
        // positive x plays the left walk set and negative x plays the right set.
        if (movex > 0)
        {
            if (lastState != "rightWalk")
            {
                animationFrame = 0;
                lastState = "rightWalk";
                lastWalkDirection = "right";
                if (!flipXAnim)
                {
                    currentAnim = leftWalkSprites;
                }else
                {
                    currentAnim = rightWalkSprites;
                }
            }
        }
        else if (movex < 0)
        {
            if (lastState != "leftWalk")
            {
                animationFrame = 0;
                lastState = "leftWalk";
                lastWalkDirection = "left";
                if (flipXAnim)
                {
                    currentAnim = leftWalkSprites;
                }
                else
                {
                    currentAnim = rightWalkSprites;
                }
            }
        }
        else if (movey > 0)
        {
            if (lastState != "backWalk")
            {
                animationFrame = 0;
                lastState = "backWalk";
                lastWalkDirection = "back";
                if (!flipYAnim)
                {
                    currentAnim = backWalkSprites;
                }
                else
                {
                    currentAnim = frontWalkSprites;
                }
            }
        }
        else if (movey < 0)
        {
            if (lastState != "frontWalk")
            {
                animationFrame = 0;
                lastState = "frontWalk";
                lastWalkDirection = "front";
                if (flipYAnim)
                {
                    currentAnim = backWalkSprites;
                }
                else
                {
                    currentAnim = frontWalkSprites;
                }
            }
        }
        else
        {
            if (lastState != "idle")
            {
                animationFrame = 0;
                lastState = "idle";

               // Idle sets mirror the walk mapping regardless of flipXAnim: "right" picks the left
               // idle sprites and "left" picks the right ones.
               if (lastWalkDirection == "front")
                {
                    currentAnim = frontIdleSprites;
                }
                else if (lastWalkDirection == "right")
                {
                    currentAnim = leftIdleSprites;
                }
                else if (lastWalkDirection == "left")
                {
                    currentAnim = rightIdleSprites;
                }
                else if (lastWalkDirection == "back")
                {
                    currentAnim = backIdleSprites;
                }
            }
        }

        // With frameRate 0.2, frames advance at most five times a second. After a state change,
        // the first advance shows frame 1, because the index is reset to 0 and then incremented.
        if (Time.time >= currentTime + frameRate)
        {
            animationFrame++;
            if (animationFrame >= currentAnim.Length)
            {
                animationFrame = 0;
            }
            render.sprite = currentAnim[animationFrame];
            currentTime = Time.time;
        }
	}
}

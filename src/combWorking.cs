/*
 * Lets the player drag the comb over the hair. While the comb overlaps the target collider and the
 * touch is moving, each second of held time swaps the current model's hair to its next sprite.
 * After three swaps, the comb and the target are hidden, the bar appears and the static isCombDone
 * flag is set for other scripts. Releasing the touch snaps the comb back to where it started and
 * clears the timer.
 */
using UnityEngine;

public class combWorking : MonoBehaviour
{

    public GameObject otherCollider;
    bool detected;
    Vector3 initialPosition;
    Vector2 offset;
    public GameObject hand;

    /// <summary>
    /// Static, so it is shared across scenes and scripts; Start clears it each time a comb loads.
    /// </summary>
    public static bool isCombDone;

    public GameObject[] hairs;
    public Sprite[] hairsSprites;
    int curentIndex;

    public GameObject bar;

    float time;

    // Use this for initialization
    void Start()
    {
        time = 0;
        curentIndex = 0;
        // Each model owns three consecutive sprites, so model 2 uses hairsSprites entries 6 to 8.
        hairs[AppController.modelNumber].GetComponent<SpriteRenderer>().sprite = hairsSprites[curentIndex+(AppController.modelNumber*3)] ;
        isCombDone = false;
        initialPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isTouched())
        {
            if (Utility.isClicked_2D(collider2D) && !detected)
            {
                Utility.SoundPollInitCall();
                // The grab offset keeps the touched point under the finger, so the comb doesn't
                // jump to centre itself on the touch.
                offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y - Utility.getPositionVector2().y);
                detected = true;
                hand.SetActive(false);
            }

            if (detected)
            {
                // The timer runs from the moment of the grab, even while the comb is away from the
                // hair, so the first swap can happen as soon as the comb overlaps.
                time += Time.deltaTime;
                gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);

               if (collider2D.bounds.Intersects(otherCollider.collider2D.bounds) && Utility.getTouched_Phase2D(0) == TouchPhase.Moved)
                {
                    if (time > 1)
                    {
                        time = 0;
                        hairs[AppController.modelNumber].GetComponent<SpriteRenderer>().sprite = hairsSprites[curentIndex+(AppController.modelNumber*3)];
                        curentIndex++;
                        soundHandLer.playClip(3, false);
                    }

                    // Checked only while the comb overlaps and moves; after the third swap
                    // curentIndex is 3 and the step is finished.
                    if (curentIndex == 3)
                    {
                        bar.SetActive(true);
                        otherCollider.SetActive(false);
                        gameObject.SetActive(false);
                        isCombDone = true;
                    }
                }
                // On release, the comb returns to the position saved in Start, and the timer
                // resets so a new drag starts counting from zero.
                if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected)
                {
                    time = 0;
                    detected = false;
                    transform.position = initialPosition;
                }

            }


        }
        

    }
}

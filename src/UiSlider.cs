using UnityEngine;


/// <summary>
/// Provides mechanism to influence the incoming ball to either bounce to the left/right, and of course hold the ball away till we eject it. AKA all the UI Mechanics
/// </summary>
public class UiSlider : MonoBehaviour
{
    /// <summary>
    /// When shown, this represents the mechanic of the slider that represents where we on the ball is, moving in a circular motion/ 
    /// </summary>
    Rigidbody2D Indicator;

    /// <summary>
    /// Indicates whether we are supposed to shoot the ball or let the ball bounce off the Slider.
    /// When true, it means we are shooting the ball.
    /// When false, it means we are bouncing off the ball.
    /// </summary>
    bool readytoshoot;

    /// <summary>
    /// Our aim in the UI, used to indicate which direction we are shooting ball at.
    /// </summary>
    GameObject aim;

    /// <summary>
    /// Particle shown while aiming.
    /// </summary>
    GameObject particle;


  
    /// <summary>
    /// Caches reference
    /// </summary>
    GameObject Ball;
    Ball ball;

   
    //method called when the UI slider is initialised for the first time
    void Start()
    {
        Ball= GameObject.Find("Ball");
        this.ball = Ball.GetComponent<Ball>();



        // Cached before deactivation because Find skips inactive objects. ResetUiSlider depends on
        // these references.
        aim = GameObject.Find("Aim_Ball");
        particle = GameObject.Find("Aim_Particle");
        aim.SetActive(false);
        particle.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        //checks if the ball is in the Aiming state, when the player is aiming for the ball. Aim indicator is set to be active and
        //sliderAim method is called, which rotates the UI slider in this update method.
        if (ball.State==StateBall.Aim)
        {
            aim.SetActive(true);
            particle.SetActive(true);
            SliderAim();
        }

       
        //when the player is not in the aiming state, disable the aim indicator.

        else if (ball.State==StateBall.InPlay)
        {
            aim.SetActive(false);
            particle.SetActive(false);
        }
       

    

    }

    /// <summary>
    /// Resets the slider back to its original state
    /// </summary>
    public void ResetUiSlider()
    {
        readytoshoot = false;
        gameObject.SetActive(true);
        aim.SetActive(false);
        particle.SetActive(false);
    }

   

    /// <summary>
    ///Sets the rotation of the UI slider based on the direction of the mouse position relative to the anchor point.
    /// </summary>
    void SliderAim()
    {
        Vector3 position = Camera.main.WorldToScreenPoint(transform.position);


        // The offset is in screen pixels from the slider's on-screen position.
        Vector3 mousePosition = Input.mousePosition - position;

       

        // Atan2 gives degrees in the range -180 to 180, with 0 pointing right and 90 pointing up.
        float mousedirection = Mathf.Atan2(mousePosition.y, mousePosition.x) * Mathf.Rad2Deg;

        // Angles below 180, including negative ones, are limited to 30 to 140. For example, -20
        // becomes 30 and 170 becomes 140.
        if (mousedirection < 180)
        {
            mousedirection = Mathf.Clamp(mousedirection, 30, 140);



        }

        if (mousedirection > 180)
        {
            mousedirection = Mathf.Clamp(mousedirection, 350, 360);
        }

        // The slider rotates about the screen-facing Z axis by the clamped angle.
        transform.rotation = Quaternion.AngleAxis(mousedirection, Vector3.forward);
        

     



    }

   
}

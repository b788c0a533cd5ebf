/*
 * Reads the first touch each frame, storing its start position and time on Began and classifying
 * it on Ended as an up, down, left or right swipe. A swipe counts only when it is faster than
 * maxSwipeTime, longer than minSwipeDistance, and drifts less than the comfort zone across its
 * main axis. Each direction is also gated by its allow flag and a bound on the transform position.
 * A recognised swipe sets moving, which blocks every later swipe while it stays true; only the
 * right swipe also plays the audio.
 */
using UnityEngine;

[System.Serializable]
public class PrzerzucEkran : MonoBehaviour 
{
	public bool flagaGUIprzerzuc;
	public float comfortZoneVerticalSwipe = 50;
	public float comfortZoneHorizontalSwipe = 50;
	public float minSwipeDistance = 14;
	
	public bool allowGoUp = true;
	public bool allowGoRight = true;
	public bool allowGoLeft = true;
	public bool allowGoDown = true;
	
	public float startTime;
	public Vector2 startPos;
	
	public float minSwipeDist;
	public float maxSwipeTime;
	
	public bool moving;
	
	public virtual void Update ()
	{
        if (Input.touchCount > 0) 
        {
            Touch touch = Input.touches[0];
 
            switch (touch.phase)
            {
                case TouchPhase.Began :   
                    startPos = touch.position;
                    startTime = Time.time;
                    break;
                    
                case TouchPhase.Ended :
                    float swipeTime = Time.time - startTime;
                    // Straight-line pixel distance: a start of (100,100) and an end of (110,160)
                    // gives about 60.8. That passes the default minSwipeDistance of 14, and the x
                    // drift of 10 stays under the comfort zone of 50, so it is an up swipe if the
                    // time check also passes.
                    float swipeDist = (touch.position - startPos).magnitude;
                    
                    // swipe up
                    if(Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe
                    	&& swipeTime < maxSwipeTime
                    	&& swipeDist > minSwipeDistance)
                    	if(Mathf.Sign(touch.position.y - startPos.y) > 0 && !moving)
                    	if(transform.position.z < 3 && allowGoUp)
                    	{
                    		// Up needs z below 3 and down needs z above -3; left and right use x
                    		// bounds of -2 and 2 in the same way.
                    		moving = true;
                    	}
                    
                    // swipe down
                    if(Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe
                    	&& swipeTime < maxSwipeTime
                    	&& swipeDist > minSwipeDistance)
                    	if(Mathf.Sign(touch.position.y - startPos.y) < 0 && !moving)
                    	if(transform.position.z > -3 && allowGoDown)
                    	{
                    		moving = true;
                    	}
                    
                    // swipe left
                    if(Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
                    	&& swipeTime < maxSwipeTime
                    	&& swipeDist > minSwipeDistance)
                    	if(Mathf.Sign(touch.position.x - startPos.x) < 0 && !moving)
                    	if(transform.position.x > -2 && allowGoLeft)
                    	{
                    		moving = true;
                    	}
                    
                    // swipe right
                    if(Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
                    	&& swipeTime < maxSwipeTime
                    	&& swipeDist > minSwipeDistance)
                    	if(Mathf.Sign(touch.position.x - startPos.x) > 0 && !moving)
                    	if(transform.position.x < 2 && allowGoRight)
                    	{
                    		moving = true;
                    		// The sound plays only on a recognised right swipe, not on the other
                    		// three directions.
                    		audio.Play();
                    	}
                    break;
            }
        }
	}
}

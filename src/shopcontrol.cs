/*
 * Runs a car shop screen where horizontal swipes slide this object in steps of 10 units along X,
 * and each step moves an index through 19 cars (0 to 18). For the car at that index, checkonce
 * shows its name, stat sliders, description, price and buy/select state. Update reads the first
 * touch, turns a mostly-horizontal swipe longer than minSwipeDistX into a new target X and count,
 * eases the object toward that target with SmoothDamp, and calls checkonce whenever a touch ends.
 * checkonce copies count into status, which BuyButton uses to charge coins and set an owned flag
 * and SelectButton uses to store the chosen car. State kept across sessions lives in the
 * PlayerPrefs keys "coins", "car0" to "car18", "carselect" and "knowswipe".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every public UI reference below is dereferenced without a null check in Start, Update, checkonce
/// or the button handlers, so each one must be assigned in the scene or those calls throw.
/// </summary>
public class shopcontrol : MonoBehaviour {
    /// <summary>
    /// Panel that offers the purchase; checkonce shows it only for a car whose "carN" flag is 0 and
    /// hides it otherwise.
    /// </summary>
    public CanvasGroup buycanvas;
    public Text CarNameText;
    /// <summary>
    /// The child Text of this button carries the price label, written by checkonce from the same
    /// numbers BuyButton charges.
    /// </summary>
    public Button buy;
    /// <summary>
    /// The child Text of this button reads "selected" when the shown car's index equals the stored
    /// "carselect", and "select" otherwise.
    /// </summary>
    public Button Select;

    /// <summary>
    /// startPos is recorded when the first touch begins and compared with the touch position when
    /// it ends to measure the swipe.
    /// </summary>
    private Vector3 startPos, endPos;

    /// <summary>
    /// minSwipeDistX is the horizontal distance in screen pixels a swipe must exceed to count;
    /// smoothTime is passed to SmoothDamp as roughly the time taken to reach the target X.
    /// </summary>
    public float minSwipeDistX = 20f, minSwipeDistY = 20f, smoothTime = .2f;

    /// <summary>
    /// Target X the object eases toward; swipes move it by 10 and keep it between 0 and 180, giving
    /// 19 stops.
    /// </summary>
    private float playerendposX;

    /// <summary>
    /// Current eased X, carried between frames so SmoothDamp can step it toward playerendposX.
    /// </summary>
    private float playerpositionX;

    /// <summary>
    /// Velocity state that SmoothDamp reads and updates by reference; it must persist across frames
    /// as a field, or each frame would restart the easing from rest.
    /// </summary>
    private float yVelocity = 0.0f;

    /// <summary>
    /// Index of the car last shown by checkonce; BuyButton and SelectButton switch on it, so it
    /// only changes when checkonce runs.
    /// </summary>
    private int status;
    /// <summary>
    /// Car index moved by swipes; it stays equal to playerendposX / 10 when the object starts at x
    /// 0, so a left swipe from x 170 to 180 takes count from 17 to 18.
    /// </summary>
    private int count;

    /// <summary>
    /// Stat bars for the shown car, set by checkonce to fixed values per car.
    /// </summary>
    public Slider sliderSpeed, sliderAcc, sliderStrength;

    /// <summary>
    /// Coin balance label, rewritten every frame from the "coins" key so purchases show at once.
    /// </summary>
    public Text coinText;

    /// <summary>
    /// Plays the "low balance" state when BuyButton finds too few coins.
    /// </summary>
    public Animator lowAnim;

    /// <summary>
    /// Swipe hint, visible until the first swipe that actually moves the row.
    /// </summary>
    public GameObject swipeImage;

    /// <summary>
    /// Extra description line for the shown car, empty for the first six cars.
    /// </summary>
    public Text carinfo;

    // Use this for initialization

    void Start() {
        // Marks car 0 as owned on every start, so the first car never offers a purchase and its
        // price label "0" is never shown.
        PlayerPrefs.SetInt("car0", 1);
        // Current and target X both start at the object's scene position, so nothing moves until a
        // swipe changes the target.
        playerpositionX = transform.position.x;
        playerendposX = transform.position.x;
        // Start does not call checkonce, so the name, sliders and buy panel keep their scene
        // values until the first touch ends.
        count = 0;
        status = 0;
        // GetInt returns 0 for a missing key, so on a first run car 0 counts as selected.
        if (PlayerPrefs.GetInt("carselect") == status)
        {
            Select.GetComponentInChildren<Text>().text = "selected";
        }
        else
        {
            Select.GetComponentInChildren<Text>().text = "select";
        }
    }

    void Update() {
        // The hint is toggled every frame from the stored flag, so it disappears on the frame
        // after a successful swipe writes "knowswipe".
        if (PlayerPrefs.GetInt("knowswipe") == 0)
        {
            swipeImage.SetActive(true);
        }
        else
        {
            swipeImage.SetActive(false);
        }

        // Concatenating with an empty string turns the stored integer into the label text.
        coinText.text = "" + PlayerPrefs.GetInt("coins");

        // Eases the X toward the target without overshooting; with smoothTime 0.2 a 10-unit step
        // settles in a fraction of a second rather than jumping.
        playerpositionX = Mathf.SmoothDamp(playerpositionX, playerendposX, ref yVelocity, smoothTime);
        // Only X is driven; Y and Z are copied from the current position so other movement on
        // those axes is kept.
        transform.position = new Vector3(playerpositionX, transform.position.y, transform.position.z);

        // Only the first touch is read, and only its Began and Ended phases; Moved, Stationary and
        // Canceled do nothing, so a cancelled touch neither moves the row nor calls checkonce.
        if (Input.touchCount > 0) {
            Touch touch = Input.touches [0];
            switch (touch.phase) {
            case TouchPhase.Began:
                // The Vector2 touch position converts to a Vector3 with z 0.
                startPos = touch.position;
                break;

                    case TouchPhase.Ended:
                        // Each distance keeps a single axis, so these are just the absolute
                        // vertical and horizontal movements, for example 10 and 60 for a touch
                        // from (100, 300) to (160, 310).
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
                        float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        // Only a swipe that is more horizontal than vertical is handled; a mostly
                        // vertical drag falls through to checkonce without moving.
                        if (swipeDistHorizontal > swipeDistVertical) {
                            // With the default 20, the 60-pixel example passes while a small tap
                            // wobble of a few pixels is ignored.
                            if (swipeDistHorizontal > minSwipeDistX) {
                                // Sign is +1 when the finger ended to the right of where it began
                                // and -1 when it ended to the left; the threshold above guarantees
                                // a nonzero difference.
                                float swipeValue = Mathf.Sign (touch.position.x - startPos.x);
                                // A finger moving right lowers the target X by 10 and steps count
                                // back one car, but only while the target is above 0, so at x 0
                                // the swipe is ignored.
                                if (swipeValue > 0) //right swipe
							 {
                                    if (playerendposX > 0) {
                                        playerendposX -= 10;
                                        count--;
                                // The hint flag is stored only when the row actually moves, so a
                                // swipe against either end leaves the hint visible.
                                PlayerPrefs.SetInt("knowswipe",1);
                                    }
                                }else if (swipeValue <= 0) //left swipe
							{
                                    // A finger moving left raises the target X by 10 up to 180,
                                    // which is count 18, the last car handled by checkonce and the
                                    // buttons.
                                    if (playerendposX < 180) {
                                        playerendposX += 10;
                                        count++;
                                PlayerPrefs.SetInt("knowswipe",1);
                                    }		
                                }
                            }
                        }
                // Runs on every ended touch, including taps and rejected swipes, so the panel is
                // refreshed for count even when it did not change.
                checkonce();
                break;
            }
        }
    }
    /// <summary>
    /// Leaves the shop by loading the scene named "level"; purchases and selection are already
    /// written to PlayerPrefs, so nothing else needs saving here.
    /// </summary>
    public void BackButton() {
        Application.LoadLevel("level");
    }

    /// <summary>
    /// Charges the price of the car at status and marks it owned; each case reads "coins",
    /// subtracts only when the balance covers the price, and then calls checkonce to redraw the
    /// panel.
    /// </summary>
    public void BuyButton() {
        switch (status) {
        // Car 0 has no price and is owned from Start, so this case only refreshes the display.
        case 0:
                checkonce();
                break;

            case 1:
                // The balance may equal the price exactly; with 250 coins this leaves 50 and sets
                // "car1" to 1.
                if (PlayerPrefs.GetInt("coins") >= 200)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 200);
                    // Setting the flag to 1 is what makes checkonce hide the buy panel for this
                    // car from now on.
                    PlayerPrefs.SetInt("car1", 1);
                }else{
                    // With too few coins, for example 150 against 200, nothing is stored and only
                    // the animation plays.
                    lowAnim.Play("low balance");
                }
                // Refreshing after the purchase hides the buy panel straight away because
                // checkonce now reads the new flag.
                checkonce();
                break;

            case 2:
                if (PlayerPrefs.GetInt("coins") >= 210)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 210);
                    PlayerPrefs.SetInt("car2", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 3:
                if (PlayerPrefs.GetInt("coins") >= 300)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 300);
                    PlayerPrefs.SetInt("car3", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            // Prices here must match the labels checkonce writes into the buy button for the same
            // index, or the panel would show one amount and charge another.
            case 4:
                if (PlayerPrefs.GetInt("coins") >= 310)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 310);
                    PlayerPrefs.SetInt("car4", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 5:
                if (PlayerPrefs.GetInt("coins") >= 320)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 320);
                    PlayerPrefs.SetInt("car5", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;
            
            case 6:
                if (PlayerPrefs.GetInt("coins") >= 350)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 350);
                    PlayerPrefs.SetInt("car6", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 7:
                if (PlayerPrefs.GetInt("coins") >= 370)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 370);
                    PlayerPrefs.SetInt("car7", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 8:
                if (PlayerPrefs.GetInt("coins") >= 390)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 390);
                    PlayerPrefs.SetInt("car8", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;
            
            case 9:
                if (PlayerPrefs.GetInt("coins") >= 500)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500);
                    PlayerPrefs.SetInt("car9", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 10:
                if (PlayerPrefs.GetInt("coins") >= 510)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 510);
                    PlayerPrefs.SetInt("car10", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 11:
                if (PlayerPrefs.GetInt("coins") >= 520)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 520);
                    PlayerPrefs.SetInt("car11", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 12:
                // Prices step up from 520 to 800 here and keep rising to 2500 for the last car.
                if (PlayerPrefs.GetInt("coins") >= 800)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 800);
                    PlayerPrefs.SetInt("car12", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 13:
                if (PlayerPrefs.GetInt("coins") >= 1200)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1200);
                    PlayerPrefs.SetInt("car13", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;
            
            case 14:
                if (PlayerPrefs.GetInt("coins") >= 1250)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1250);
                    PlayerPrefs.SetInt("car14", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                    checkonce();
                break;
            case 15:
                if (PlayerPrefs.GetInt("coins") >= 1270)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1270);
                    PlayerPrefs.SetInt("car15", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 16:
                if (PlayerPrefs.GetInt("coins") >= 1500)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1500);
                    PlayerPrefs.SetInt("car16", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 17:
                if (PlayerPrefs.GetInt("coins") >= 2000)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2000);
                    PlayerPrefs.SetInt("car17", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                checkonce();
                break;

            case 18:
                // Last car; a status outside 0 to 18 matches no case, so no coins are charged and
                // no refresh happens.
                if (PlayerPrefs.GetInt("coins") >= 2500)
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2500);
                    PlayerPrefs.SetInt("car18", 1);
                }else{
                    lowAnim.Play("low balance");
                }
                    checkonce();
                    break;
        }
    }

    /// <summary>
    /// Stores the car at status as the chosen one and labels the button "selected"; every case
    /// writes its own index, so the stored value always equals status for 0 to 18.
    /// </summary>
    public void SelectButton()
    {
        switch (status)
        {
            case 0:
                Select.GetComponentInChildren<Text>().text = "selected";
                // Only the "carselect" key changes here; the label of other cars is recomputed by
                // checkonce when they are shown.
                PlayerPrefs.SetInt("carselect", 0);
                break;

            case 1:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 1);
                break;

            case 2:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 2);
                break;

            case 3:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 3);
                break;

            case 4:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 4);
                break;

            case 5:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 5);
                break;

            case 6:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 6);
                break;

            case 7:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 7);
                break;

            case 8:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 8);
                break;

            case 9:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 9);
                break;

            case 10:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 10);
                break;

            case 11:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 11);
                break;

            case 12:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 12);
                break;

            case 13:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 13);
                break;

            case 14:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 14);
                    break;
            case 15:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 15);
                break;

            case 16:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 16);
                break;

            case 17:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 17);
                break;

            // As in BuyButton, a status outside 0 to 18 leaves both the label and the stored
            // choice unchanged.
            case 18:
                Select.GetComponentInChildren<Text>().text = "selected";
                PlayerPrefs.SetInt("carselect", 18);
                break;
        }
    }

    /// <summary>
    /// Redraws the shop panel for the car at count and sets status to that index; every case
    /// follows the same order of name, sliders, description, buy panel, status, then select label,
    /// and a count outside 0 to 18 matches no case and changes nothing.
    /// </summary>
    void checkonce(){
        switch (count) {

            // Car 0's price label is "0", but because Start marks it owned the panel holding it
            // stays hidden.
            case 0:
                CarNameText.text = "Blue Wrangler";
                sliderSpeed.value = 0.4f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;
                carinfo.text = "";
                // A missing "carN" key reads as 0, so every car other than car 0 starts unowned
                // and shows its buy panel.
                if (PlayerPrefs.GetInt("car0") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "0";
                    // Alpha, interactable and blocksRaycasts are set together: alpha alone would
                    // leave an invisible panel that still takes clicks.
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    // Hiding clears all three, so the panel neither shows nor intercepts touches
                    // meant for controls behind it.
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                // status must be set before the comparison below, because that comparison reads
                // it.
                status = 0;
                // The label reflects the stored choice rather than ownership, so it is correct
                // even right after a purchase.
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 1:
                CarNameText.text = "Green Wrangler";
                sliderSpeed.value = 0.4f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;
                carinfo.text = "";
                if (PlayerPrefs.GetInt("car1") == 0)
                {
                    // Label text for the price; BuyButton charges 200 for this index, and the two
                    // must change together.
                    buy.GetComponentInChildren<Text>().text = "200";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 1;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 2:
                CarNameText.text = "red Wrangler";
                sliderSpeed.value = 0.4f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;

                carinfo.text = "";
                if (PlayerPrefs.GetInt("car2") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "210";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 2;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 3:
                CarNameText.text = "Empty blue ute";
                sliderSpeed.value = 0.5f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;
                carinfo.text = "";
                if (PlayerPrefs.GetInt("car3") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "300";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 3;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 4:
                CarNameText.text = "Empty red ute";
                sliderSpeed.value = 0.5f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;

                carinfo.text = "";
                if (PlayerPrefs.GetInt("car4") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "310";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 4;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 5:
                CarNameText.text = "Empty yellow ute";
                sliderSpeed.value = 0.5f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.2f;
                carinfo.text = "";
                if (PlayerPrefs.GetInt("car5") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "320";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 5;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;
            
            case 6:
                CarNameText.text = "loaded blue ute";
                sliderSpeed.value = 0.6f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.5f;
                // From this car on the description line is filled in; the first six cars clear it
                // so text from a previously shown car does not linger.
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car6") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "350";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 6;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 7:
                CarNameText.text = "loaded red ute";
                sliderSpeed.value = 0.6f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.5f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car7") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "370";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 7;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;
            
            case 8:
                CarNameText.text = "loaded yellow ute";
                sliderSpeed.value = 0.6f;
                sliderAcc.value = 0.5f;
                sliderStrength.value = 0.5f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car8") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "390";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 8;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;
            

            case 9:
                CarNameText.text = "sky van";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.6f;
                sliderStrength.value = 0.6f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car9") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "500";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 9;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 10:
                CarNameText.text = "green van";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.6f;
                sliderStrength.value = 0.6f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car10") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "510";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 10;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 11:
                CarNameText.text = "red van";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.6f;
                sliderStrength.value = 0.6f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car11") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "520";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 11;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 12:
                // This car has a speed bar of 0.9 at a price of 800, against 0.7 for the vans
                // before it.
                CarNameText.text = "Ambulance";
                sliderSpeed.value = 0.9f;
                sliderAcc.value = 0.6f;
                sliderStrength.value = 0.6f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car12") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "800";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 12;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 13:
                CarNameText.text = "sky coach bus";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.3f;
                sliderStrength.value = 0.8f;
                // Cars 13 to 15 share the same stats and description, with prices 1200, 1250 and
                // 1270.
                carinfo.text = "can hit 2 car without taking damage";
                if (PlayerPrefs.GetInt("car13") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "1200";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 13;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;
            
            case 14:
                CarNameText.text = "green coach bus";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.3f;
                sliderStrength.value = 0.8f;
                carinfo.text = "can hit 2 car without taking damage";
                if (PlayerPrefs.GetInt("car14") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "1250";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 14;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                    break;
                case 15:
                CarNameText.text = "green coach bus";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.3f;
                sliderStrength.value = 0.8f;
                carinfo.text = "can hit 2 car without taking damage";
                if (PlayerPrefs.GetInt("car15") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "1270";
                        buycanvas.alpha = 1f;
                        buycanvas.interactable = true;
                        buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 15;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 16:
                CarNameText.text = "Rubbish Truck";
                sliderSpeed.value = 0.7f;
                sliderAcc.value = 0.3f;
                // A strength bar of 1 is the largest value written by any case.
                sliderStrength.value = 1f;
                carinfo.text = "can hit 3 car without taking damage";
                if (PlayerPrefs.GetInt("car16") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "1500";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 16;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 17:
                // Speed 1 is the largest speed value written by any case, paired with a 2000
                // price.
                CarNameText.text = "crazy Taxi";
                sliderSpeed.value = 1f;
                sliderAcc.value = 0.8f;
                sliderStrength.value = 0.5f;
                carinfo.text = "can hit 1 car without taking damage";
                if (PlayerPrefs.GetInt("car17") == 0)
                {
                    buy.GetComponentInChildren<Text>().text = "2000";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 17;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;

            case 18:
                // Last stop of the row at target X 180; count never goes higher, so this is the
                // final case reached by swiping.
                CarNameText.text = "Fire Engine";
                sliderSpeed.value = 0.8f;
                sliderAcc.value = 0.8f;
                sliderStrength.value = 0.9f;
                carinfo.text = "can hit 3 car without taking damage";
                if (PlayerPrefs.GetInt("car18") == 0)
                {
                    // Matches the 2500 that BuyButton charges for index 18.
                    buy.GetComponentInChildren<Text>().text = "2500";
                    buycanvas.alpha = 1f;
                    buycanvas.interactable = true;
                    buycanvas.blocksRaycasts = true;
                }else{
                    buycanvas.alpha = 0f;
                    buycanvas.interactable = false;
                    buycanvas.blocksRaycasts = false;
                }
                status = 18;
                if (PlayerPrefs.GetInt("carselect") == status)
                {
                    Select.GetComponentInChildren<Text>().text = "selected";
                }
                else
                {
                    Select.GetComponentInChildren<Text>().text = "select";
                }
                break;
        }
    }
}

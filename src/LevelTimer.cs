/*
 * Counts down a level's time limit, shows it as MM:SS, and switches the game to GameOverState once
 * it runs out. Start picks the limit from Gamedata by level and difficulty. CameraManager pauses
 * and resumes it through setONState and setOFFState, and the pause key toggles it too. Awake
 * rescales the GUI elements from a 1024x768 layout to the current screen.
 */
using UnityEngine;

public class LevelTimer : MonoBehaviour
{
    public TimerStates state;
    public float minutes;
    public float seconds;
    public float fraction;
    public GUIText Timer;
    public GUITexture Eclipse;
    public float playTime = 660f;
    private string timerMinText;
    private string timerSecText;

    public enum TimerStates
    {
        ON,
        OFF,
    }

    public void setONState()
    {
        state = TimerStates.ON;
    }

    public void setOFFState()
    {
        state = TimerStates.OFF;
    }

    private void Awake()
    {
        // On 1920x1080 an offset of (100, 50) becomes (187.5, 70.3125), and font size 20 becomes
        // (int)28.125 = 28.
        Vector2 fixOffset = new Vector2(Timer.pixelOffset.x * (Screen.width / 1024f), Timer.pixelOffset.y * (Screen.height / 768f));
        Timer.pixelOffset = fixOffset;
        Timer.fontSize = (int)(Timer.fontSize * (Screen.height / 768f));
        Rect fixInset = new Rect(Eclipse.pixelInset.x * (Screen.width / 1024f), Eclipse.pixelInset.y * (Screen.height / 768f), Eclipse.pixelInset.width * (Screen.width / 1024f), Eclipse.pixelInset.height * (Screen.height / 768f));
        // The transform is zeroed so the scaled pixel offset and inset alone place the elements,
        // measured from the bottom-left corner of the screen.
        transform.position = Vector3.zero;
        transform.localScale = Vector3.zero;
        Eclipse.pixelInset = fixInset;
    }

    private void Start()
    {
        // Any level other than temple01 uses the cuspide times, and any difficulty other than
        // "normal" uses the hardcore time.
        if (Application.loadedLevelName == "temple01")
        {
            if (CoreManager.Gamedata.difficulty == "normal")
                playTime = CoreManager.Gamedata.temple_normal_time;
            else
                playTime = CoreManager.Gamedata.temple_hardcore_time;
        }
        else if (CoreManager.Gamedata.difficulty == "normal")
            playTime = CoreManager.Gamedata.cuspide_normal_time;
        else
            playTime = CoreManager.Gamedata.cuspide_hardcore_time;
    }

    private void Update()
    {
        switch (state)
        {
            case TimerStates.ON:
                // Time only drains while ON; the value chosen in Start replaces the 660 default.
                playTime -= Time.deltaTime;
                // For playTime 125.37 this gives minutes 2, seconds 5 and fraction 3 (1253.7 % 10
                // = 3.7); fraction is not shown in the text.
                minutes = (int)(playTime / 60f);
                seconds = (int)(playTime % 60f);
                fraction = (int)(playTime * 10f % 10f);
                break;
            case TimerStates.OFF:
                break;
        }
        if (CoreManager.Input.getPauseTimeKey)
        {
            if (state == TimerStates.ON)
                setOFFState();
            else
                setONState();
        }
        // The display is refreshed before the check below, so the last value is drawn on the frame
        // the game ends.
        ShowTime();
        // Game over fires once playTime reaches zero or below, whether the timer is ON or OFF.
        if (playTime > 0f)
            return;
        CoreManager.Game.SetState(typeof(GameOverState));
    }

    public void ShowTime()
    {
        // Pads each part to two digits, so minutes 2 and seconds 5 display as "02:05".
        if (minutes < 10f)
            timerMinText = string.Format("{0}{1}", "0", minutes);
        else
            timerMinText = string.Format("{0}", minutes);
        if (seconds < 10f)
            timerSecText = string.Format("{0}{1}", ":0", seconds);
        else
            timerSecText = string.Format("{0}{1}", ":", seconds);
        Timer.text = timerMinText + timerSecText;
    }
}

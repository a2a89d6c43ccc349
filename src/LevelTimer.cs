using UnityEngine;

public class LevelTimer : MonoBehaviour
{
    public LevelTimer.TimerStates state;
    public float minutes;
    public float seconds;
    public float fraction;
    public GUIText Timer;
    public GUITexture Eclipse;
    public float playTime;
    private string timerMinText;
    private string timerSecText;

    public enum TimerStates
    {
        ON,
        OFF,
    }

    public LevelTimer()
    {
        // Default of 660 seconds (11:00); Start always overwrites it with a per-level,
        // per-difficulty time.
        this.playTime = 660f;
    }

    public void setONState()
    {
        this.state = LevelTimer.TimerStates.ON;
    }

    public void setOFFState()
    {
        this.state = LevelTimer.TimerStates.OFF;
    }

    private void Awake()
    {
        // The layout is authored for 1024x768 and scaled to the current screen. At 2048x1536 an
        // offset of (10, 20) becomes (20, 40).
        Vector2 vector2 = new Vector2(this.Timer.pixelOffset.x * (Screen.width / 1024f), this.Timer.pixelOffset.y * (Screen.height / 768f));
        this.Timer.pixelOffset = vector2;
        // Font size scales with height only, and the cast truncates: 25 at 600 pixels high gives
        // 19.
        this.Timer.fontSize = (int)(this.Timer.fontSize * (Screen.height / 768f));
        Rect rect = new Rect(this.Eclipse.pixelInset.x * (Screen.width / 1024f), this.Eclipse.pixelInset.y * (Screen.height / 768f), this.Eclipse.pixelInset.width * (Screen.width / 1024f), this.Eclipse.pixelInset.height * (Screen.height / 768f));
        this.transform.position = Vector3.zero;
        this.transform.localScale = Vector3.zero;
        this.Eclipse.pixelInset = rect;
    }

    private void Start()
    {
        // Only "temple01" uses the temple times; every other level uses the cuspide times. Any
        // difficulty other than "normal" gets the hardcore time.
        if (Application.loadedLevelName == "temple01")
        {
            if (CoreManager.Gamedata.difficulty == "normal")
                this.playTime = CoreManager.Gamedata.temple_normal_time;
            else
                this.playTime = CoreManager.Gamedata.temple_hardcore_time;
        }
        else if (CoreManager.Gamedata.difficulty == "normal")
            this.playTime = CoreManager.Gamedata.cuspide_normal_time;
        else
            this.playTime = CoreManager.Gamedata.cuspide_hardcore_time;
    }

    private void Update()
    {
        switch (this.state)
        {
            case LevelTimer.TimerStates.ON:
                this.playTime -= Time.deltaTime;
                // Worked example: playTime 125.37 gives minutes 2, seconds 5, fraction 3.
                this.minutes = (int)(this.playTime / 60f);
                this.seconds = (int)(this.playTime % 60f);
                this.fraction = (int)(this.playTime * 10f % 10f);
                break;
            case LevelTimer.TimerStates.OFF:
                break;
        }
        // The toggle is checked after this frame's countdown, so a pause takes effect from the
        // next frame.
        if (CoreManager.Input.getPauseTimeKey)
        {
            if (this.state == LevelTimer.TimerStates.ON)
                this.setOFFState();
            else
                this.setONState();
        }
        this.ShowTime();
        // Game over is requested on every frame while playTime is at or below zero, even while the
        // timer is OFF.
        if (this.playTime > 0f)
            return;
        CoreManager.Game.SetState(typeof(GameOverState));
    }

    public void ShowTime()
    {
        // Pads both fields to two digits: 5 minutes and 7 seconds show as "05:07".
        if (this.minutes < 10f)
            this.timerMinText = string.Format("{0}{1}", "0", this.minutes);
        else
            this.timerMinText = string.Format("{0}", this.minutes);
        if (this.seconds < 10f)
            this.timerSecText = string.Format("{0}{1}", ":0", this.seconds);
        else
            this.timerSecText = string.Format("{0}{1}", ":", this.seconds);
        this.Timer.guiText.text = this.timerMinText + this.timerSecText;
    }
}

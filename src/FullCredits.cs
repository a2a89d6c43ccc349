/*
 * Plays a timed sequence of credit pages and then returns to the menu. Start puts the component in
 * the start state with a lead-in and no page shown. Each Update then dispatches on state to one
 * behaviour method. That method counts currentTime down by the frame time and, once it drops below
 * zero, hides its own page and calls the set method of the next one. Each set method shows its
 * page and reloads currentTime from that page's duration. After the last page, or on Escape at any
 * time, the game is switched to MenuState.
 */
using UnityEngine;

/// <summary>
/// Adding a page takes six matching pieces: an enum member, a GameObject field, a time field, a set
/// method, a behaviour method and a switch case. The previous behaviour must also be changed to
/// call the new set method. Leaving out any of these breaks the chain at that page, because the
/// next page is reached only through those calls.
/// </summary>
public class FullCredits : MonoBehaviour
{
    /// <summary>
    /// Members number from 0 in declaration order, so start is 0, credits0 is 1, credits40 is 41
    /// and creditsLast is 42. The order of play comes from which set method each behaviour calls,
    /// not from these values.
    /// </summary>
    public enum CreditStates
    {
        start = 0,
        credits0,
        credits1,
        credits2,
        credits3,
        credits4,
        credits5,
        credits6,
        credits7,
        credits8,
        credits9,
        credits10,
        credits11,
        credits12,
        credits13,
        credits14,
        credits15,
        credits16,
        credits17,
        credits18,
        credits19,
        credits20,
        credits21,
        credits22,
        credits23,
        credits24,
        credits25,
        credits26,
        credits27,
        credits28,
        credits29,
        credits30,
        credits31,
        credits32,
        credits33,
        credits34,
        credits35,
        credits36,
        credits37,
        credits38,
        credits39,
        credits40,
        creditsLast
    }

    /// <summary>
    /// Public, so Unity serializes it and shows it in the inspector, but setStart overwrites it in
    /// Start. Its default value 0 is start anyway.
    /// </summary>
    public CreditStates state;

    /// <summary>
    /// Each page object must be assigned in the inspector, because its set method and its behaviour
    /// call SetActiveRecursively on it. That call switches the object and every child on or off
    /// together.
    /// </summary>
    public GameObject credits0;
    public GameObject credits1;
    public GameObject credits2;
    public GameObject credits3;
    public GameObject credits4;
    public GameObject credits5;
    public GameObject credits6;
    public GameObject credits7;
    public GameObject credits8;
    public GameObject credits9;
    public GameObject credits10;
    public GameObject credits11;
    public GameObject credits12;
    public GameObject credits13;
    public GameObject credits14;
    public GameObject credits15;
    public GameObject credits16;
    public GameObject credits17;
    public GameObject credits18;
    public GameObject credits19;
    public GameObject credits20;
    public GameObject credits21;
    public GameObject credits22;
    public GameObject credits23;
    public GameObject credits24;
    public GameObject credits25;
    public GameObject credits26;
    public GameObject credits27;
    public GameObject credits28;
    public GameObject credits29;
    public GameObject credits30;
    public GameObject credits31;
    public GameObject credits32;
    public GameObject credits33;
    public GameObject credits34;
    public GameObject credits35;
    public GameObject credits36;
    public GameObject credits37;
    public GameObject credits38;
    public GameObject credits39;
    public GameObject credits40;
    /// <summary>
    /// Shown by setCreditsLast once page 40 ends, and hidden in the same frame the menu state is
    /// requested.
    /// </summary>
    public GameObject creditsLast;

    /// <summary>
    /// Seconds left in the current state. Each set method loads a full duration into it and each
    /// behaviour subtracts Time.deltaTime once per frame. It is public, but setStart overwrites any
    /// value it starts with.
    /// </summary>
    public float currentTime;

    /// <summary>
    /// These are per-page display times in seconds. Along the chain that plays (start, pages 0 to
    /// 40, last), the total is 2 + 170.5 + 5 = 177.5 seconds. Pages 0 to 40 are 41 x 4 s plus 1.5
    /// (pages 6-8), 1.5 (page 19), 3 (page 28) and 0.5 (page 29).
    /// </summary>
    private float startTime = 2f;
    private float credits0Time = 4f;
    private float credits1Time = 4f;
    private float credits2Time = 4f;
    private float credits3Time = 4f;
    private float credits4Time = 4f;
    private float credits5Time = 4f;
    private float credits6Time = 4.5f;
    private float credits7Time = 4.5f;
    private float credits8Time = 4.5f;
    private float credits9Time = 4f;
    private float credits10Time = 4f;
    private float credits11Time = 4f;
    private float credits12Time = 4f;
    private float credits13Time = 4f;
    private float credits14Time = 4f;
    private float credits15Time = 4f;
    private float credits16Time = 4f;
    private float credits17Time = 4f;
    private float credits18Time = 4f;
    private float credits19Time = 5.5f;
    private float credits20Time = 4f;
    private float credits21Time = 4f;
    private float credits22Time = 4f;
    private float credits23Time = 4f;
    private float credits24Time = 4f;
    private float credits25Time = 4f;
    private float credits26Time = 4f;
    private float credits27Time = 4f;
    private float credits28Time = 7f;
    private float credits29Time = 4.5f;
    private float credits30Time = 4f;
    private float credits31Time = 4f;
    private float credits32Time = 4f;
    private float credits33Time = 4f;
    private float credits34Time = 4f;
    private float credits35Time = 4f;
    private float credits36Time = 4f;
    private float credits37Time = 4f;
    private float credits38Time = 4f;
    private float credits39Time = 4f;
    private float credits40Time = 4f;
    /// <summary>
    /// Unlike the other durations this one is public, so the serialized inspector value, not the 5
    /// s written here, decides how long the last page stays before the menu.
    /// </summary>
    public float creditsLastTime = 5f;
    
    /// <summary>
    /// Only the state and timer are set here; no page becomes visible until the 2 s start state
    /// runs out.
    /// </summary>
    private void Start()
    {
        setStart();
    }

    /// <summary>
    /// Exactly one behaviour runs per frame, so even a long frame advances the sequence by one page
    /// at most.
    /// </summary>
    private void Update()
    {
        // Escape skips whatever remains and requests the same MenuState that the last page leads
        // to, from any state including the lead-in.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CoreManager.Game.SetState(typeof(MenuState));
        }

        // The switch has one case for each of the 43 enum members and maps each state to the
        // behaviour with the matching number.
        switch (state)
        {
            case CreditStates.start:
                startBehaviour();
                break;
            case CreditStates.credits0:
                Credits0Behaviour();
                break;
            case CreditStates.credits1:
                Credits1Behaviour();
                break;
            case CreditStates.credits2:
                Credits2Behaviour();
                break;
            case CreditStates.credits3:
                Credits3Behaviour();
                break;
            case CreditStates.credits4:
                Credits4Behaviour();
                break;
            case CreditStates.credits5:
                Credits5Behaviour();
                break;
            case CreditStates.credits6:
                Credits6Behaviour();
                break;
            case CreditStates.credits7:
                Credits7Behaviour();
                break;
            case CreditStates.credits8:
                Credits8Behaviour();
                break;
            case CreditStates.credits9:
                Credits9Behaviour();
                break;
            case CreditStates.credits10:
                Credits10Behaviour();
                break;
            case CreditStates.credits11:
                Credits11Behaviour();
                break;
            case CreditStates.credits12:
                Credits12Behaviour();
                break;
            case CreditStates.credits13:
                Credits13Behaviour();
                break;
            case CreditStates.credits14:
                Credits14Behaviour();
                break;
            case CreditStates.credits15:
                Credits15Behaviour();
                break;
            case CreditStates.credits16:
                Credits16Behaviour();
                break;
            case CreditStates.credits17:
                Credits17Behaviour();
                break;
            case CreditStates.credits18:
                Credits18Behaviour();
                break;
            case CreditStates.credits19:
                Credits19Behaviour();
                break;
            case CreditStates.credits20:
                Credits20Behaviour();
                break;
            case CreditStates.credits21:
                Credits21Behaviour();
                break;
            case CreditStates.credits22:
                Credits22Behaviour();
                break;
            case CreditStates.credits23:
                Credits23Behaviour();
                break;
            case CreditStates.credits24:
                Credits24Behaviour();
                break;
            case CreditStates.credits25:
                Credits25Behaviour();
                break;
            case CreditStates.credits26:
                Credits26Behaviour();
                break;
            case CreditStates.credits27:
                Credits27Behaviour();
                break;
            case CreditStates.credits28:
                Credits28Behaviour();
                break;
            case CreditStates.credits29:
                Credits29Behaviour();
                break;
            case CreditStates.credits30:
                Credits30Behaviour();
                break;
            case CreditStates.credits31:
                Credits31Behaviour();
                break;
            case CreditStates.credits32:
                Credits32Behaviour();
                break;
            case CreditStates.credits33:
                Credits33Behaviour();
                break;
            case CreditStates.credits34:
                Credits34Behaviour();
                break;
            case CreditStates.credits35:
                Credits35Behaviour();
                break;
            case CreditStates.credits36:
                Credits36Behaviour();
                break;
            case CreditStates.credits37:
                Credits37Behaviour();
                break;
            case CreditStates.credits38:
                Credits38Behaviour();
                break;
            case CreditStates.credits39:
                Credits39Behaviour();
                break;
            case CreditStates.credits40:
                Credits40Behaviour();
                break;
            case CreditStates.creditsLast:
                CreditsLastBehaviour();
                break;
        }
    }

    /// <summary>
    /// The lead-in is 2 s in the start state with nothing shown before page 0 appears.
    /// </summary>
    private void setStart()
    {
        state = CreditStates.start;
        currentTime = startTime;
    }

    /// <summary>
    /// Each set method takes the same three steps. It records the new state so the next Update runs
    /// the matching behaviour, shows the page, and loads its duration. Page 0 gets 4 s, which is
    /// about 240 frames at 60 fps.
    /// </summary>
    private void setCredits0()
    {
        state = CreditStates.credits0;
        // Nothing reads currentTime until the next Update, so the order of the three steps inside
        // a set method does not change the timing.
        credits0.SetActiveRecursively(true);
        currentTime = credits0Time;
    }

    private void setCredits1()
    {
        state = CreditStates.credits1;
        credits1.SetActiveRecursively(true);
        currentTime = credits1Time;
    }

    private void setCredits2()
    {
        state = CreditStates.credits2;
        credits2.SetActiveRecursively(true);
        currentTime = credits2Time;
    }

    private void setCredits3()
    {
        state = CreditStates.credits3;
        credits3.SetActiveRecursively(true);
        currentTime = credits3Time;
    }

    private void setCredits4()
    {
        state = CreditStates.credits4;
        credits4.SetActiveRecursively(true);
        currentTime = credits4Time;
    }

    private void setCredits5()
    {
        state = CreditStates.credits5;
        credits5.SetActiveRecursively(true);
        currentTime = credits5Time;
    }

    /// <summary>
    /// Pages 6, 7 and 8 run 4.5 s each, which is about 270 frames at 60 fps instead of the usual
    /// 240.
    /// </summary>
    private void setCredits6()
    {
        state = CreditStates.credits6;
        credits6.SetActiveRecursively(true);
        currentTime = credits6Time;
    }

    private void setCredits7()
    {
        state = CreditStates.credits7;
        credits7.SetActiveRecursively(true);
        currentTime = credits7Time;
    }

    private void setCredits8()
    {
        state = CreditStates.credits8;
        credits8.SetActiveRecursively(true);
        currentTime = credits8Time;
    }

    private void setCredits9()
    {
        state = CreditStates.credits9;
        credits9.SetActiveRecursively(true);
        currentTime = credits9Time;
    }

    /// <summary>
    /// Page 10 nominally appears 43.5 s after Start: the 2 s lead-in, six 4 s pages, three 4.5 s
    /// pages and one more 4 s page.
    /// </summary>
    private void setCredits10()
    {
        state = CreditStates.credits10;
        credits10.SetActiveRecursively(true);
        currentTime = credits10Time;
    }

    private void setCredits11()
    {
        state = CreditStates.credits11;
        credits11.SetActiveRecursively(true);
        currentTime = credits11Time;
    }

    private void setCredits12()
    {
        state = CreditStates.credits12;
        credits12.SetActiveRecursively(true);
        currentTime = credits12Time;
    }

    private void setCredits13()
    {
        state = CreditStates.credits13;
        credits13.SetActiveRecursively(true);
        currentTime = credits13Time;
    }

    private void setCredits14()
    {
        state = CreditStates.credits14;
        credits14.SetActiveRecursively(true);
        currentTime = credits14Time;
    }

    private void setCredits15()
    {
        state = CreditStates.credits15;
        credits15.SetActiveRecursively(true);
        currentTime = credits15Time;
    }

    private void setCredits16()
    {
        state = CreditStates.credits16;
        credits16.SetActiveRecursively(true);
        currentTime = credits16Time;
    }

    private void setCredits17()
    {
        state = CreditStates.credits17;
        credits17.SetActiveRecursively(true);
        currentTime = credits17Time;
    }

    private void setCredits18()
    {
        state = CreditStates.credits18;
        credits18.SetActiveRecursively(true);
        currentTime = credits18Time;
    }

    /// <summary>
    /// Page 19 is the only page timed at 5.5 s, about 330 frames at 60 fps.
    /// </summary>
    private void setCredits19()
    {
        state = CreditStates.credits19;
        credits19.SetActiveRecursively(true);
        currentTime = credits19Time;
    }

    /// <summary>
    /// Page 20 is nominally reached 85 s after Start, since pages 0 to 19 take 83 s including the
    /// longer pages 6 to 8 and 19.
    /// </summary>
    private void setCredits20()
    {
        state = CreditStates.credits20;
        credits20.SetActiveRecursively(true);
        currentTime = credits20Time;
    }

    private void setCredits21()
    {
        state = CreditStates.credits21;
        credits21.SetActiveRecursively(true);
        currentTime = credits21Time;
    }

    private void setCredits22()
    {
        state = CreditStates.credits22;
        credits22.SetActiveRecursively(true);
        currentTime = credits22Time;
    }

    private void setCredits23()
    {
        state = CreditStates.credits23;
        credits23.SetActiveRecursively(true);
        currentTime = credits23Time;
    }

    private void setCredits24()
    {
        state = CreditStates.credits24;
        credits24.SetActiveRecursively(true);
        currentTime = credits24Time;
    }

    private void setCredits25()
    {
        state = CreditStates.credits25;
        credits25.SetActiveRecursively(true);
        currentTime = credits25Time;
    }

    private void setCredits26()
    {
        state = CreditStates.credits26;
        credits26.SetActiveRecursively(true);
        currentTime = credits26Time;
    }

    private void setCredits27()
    {
        state = CreditStates.credits27;
        credits27.SetActiveRecursively(true);
        currentTime = credits27Time;
    }

    /// <summary>
    /// Page 28 is the longest numbered page at 7 s, almost twice the usual 4 s.
    /// </summary>
    private void setCredits28()
    {
        state = CreditStates.credits28;
        credits28.SetActiveRecursively(true);
        currentTime = credits28Time;
    }

    /// <summary>
    /// Page 29 follows at 4.5 s, so pages 28 and 29 together hold for 11.5 s.
    /// </summary>
    private void setCredits29()
    {
        state = CreditStates.credits29;
        credits29.SetActiveRecursively(true);
        currentTime = credits29Time;
    }

    /// <summary>
    /// Page 30 is nominally reached 128.5 s after Start, after the 7 s page 28 and the 4.5 s page
    /// 29 have played.
    /// </summary>
    private void setCredits30()
    {
        state = CreditStates.credits30;
        credits30.SetActiveRecursively(true);
        currentTime = credits30Time;
    }

    private void setCredits31()
    {
        state = CreditStates.credits31;
        credits31.SetActiveRecursively(true);
        currentTime = credits31Time;
    }

    private void setCredits32()
    {
        state = CreditStates.credits32;
        credits32.SetActiveRecursively(true);
        currentTime = credits32Time;
    }

    private void setCredits33()
    {
        state = CreditStates.credits33;
        credits33.SetActiveRecursively(true);
        currentTime = credits33Time;
    }

    private void setCredits34()
    {
        state = CreditStates.credits34;
        credits34.SetActiveRecursively(true);
        currentTime = credits34Time;
    }

    private void setCredits35()
    {
        state = CreditStates.credits35;
        credits35.SetActiveRecursively(true);
        currentTime = credits35Time;
    }

    private void setCredits36()
    {
        state = CreditStates.credits36;
        credits36.SetActiveRecursively(true);
        currentTime = credits36Time;
    }

    private void setCredits37()
    {
        state = CreditStates.credits37;
        credits37.SetActiveRecursively(true);
        currentTime = credits37Time;
    }

    private void setCredits38()
    {
        state = CreditStates.credits38;
        credits38.SetActiveRecursively(true);
        currentTime = credits38Time;
    }

    private void setCredits39()
    {
        state = CreditStates.credits39;
        credits39.SetActiveRecursively(true);
        currentTime = credits39Time;
    }

    /// <summary>
    /// Page 40 is nominally reached 168.5 s after Start. It is the last page whose duration is a
    /// private field.
    /// </summary>
    private void setCredits40()
    {
        state = CreditStates.credits40;
        credits40.SetActiveRecursively(true);
        currentTime = credits40Time;
    }

    /// <summary>
    /// Uses the public creditsLastTime, so each instance of the component can give the last page a
    /// different length without a code change.
    /// </summary>
    private void setCreditsLast()
    {
        state = CreditStates.creditsLast;
        creditsLast.SetActiveRecursively(true);
        currentTime = creditsLastTime;
    }

    /// <summary>
    /// Unlike the page behaviours, this one hides nothing when time runs out, because the start
    /// state shows no page. The test is strictly below zero, so a timer that lands exactly on 0
    /// waits one more frame.
    /// </summary>
    private void startBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            setCredits0();
        }
    }

    /// <summary>
    /// Each page behaviour hides its own page before calling the next set method. Any overshoot
    /// below zero is thrown away, because the set method assigns a fresh duration. For example, if
    /// page 0's last frame leaves currentTime at -0.01, page 1 still gets its full 4 s. Over the 43
    /// changes from start to the menu, this can add up to one frame each, about 0.7 s at 60 fps.
    /// </summary>
    private void Credits0Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            // Hiding and the next show happen in the same frame, so no rendered frame shows page 0
            // and page 1 together, whichever of the two runs first.
            credits0.SetActiveRecursively(false);
            setCredits1();
        }
    }

    private void Credits1Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits1.SetActiveRecursively(false);
            setCredits2();
        }
    }

    private void Credits2Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits2.SetActiveRecursively(false);
            setCredits3();
        }
    }

    private void Credits3Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits3.SetActiveRecursively(false);
            setCredits4();
        }
    }

    private void Credits4Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits4.SetActiveRecursively(false);
            setCredits5();
        }
    }

    private void Credits5Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits5.SetActiveRecursively(false);
            setCredits6();
        }
    }

    /// <summary>
    /// The test and the hand-over are the same as on the 4 s pages; only the duration loaded by
    /// setCredits6 differs.
    /// </summary>
    private void Credits6Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits6.SetActiveRecursively(false);
            setCredits7();
        }
    }

    private void Credits7Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits7.SetActiveRecursively(false);
            setCredits8();
        }
    }

    private void Credits8Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits8.SetActiveRecursively(false);
            setCredits9();
        }
    }

    private void Credits9Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits9.SetActiveRecursively(false);
            setCredits10();
        }
    }

    /// <summary>
    /// Page 10 runs its standard 4 s and ends nominally 47.5 s after Start.
    /// </summary>
    private void Credits10Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits10.SetActiveRecursively(false);
            setCredits11();
        }
    }

    private void Credits11Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits11.SetActiveRecursively(false);
            setCredits12();
        }
    }

    private void Credits12Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits12.SetActiveRecursively(false);
            setCredits13();
        }
    }

    private void Credits13Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits13.SetActiveRecursively(false);
            setCredits14();
        }
    }

    private void Credits14Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits14.SetActiveRecursively(false);
            setCredits15();
        }
    }

    private void Credits15Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits15.SetActiveRecursively(false);
            setCredits16();
        }
    }

    private void Credits16Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits16.SetActiveRecursively(false);
            setCredits17();
        }
    }

    private void Credits17Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits17.SetActiveRecursively(false);
            setCredits18();
        }
    }

    private void Credits18Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits18.SetActiveRecursively(false);
            setCredits19();
        }
    }

    /// <summary>
    /// Ends the single 5.5 s page and hands over to page 20, which is back to 4 s.
    /// </summary>
    private void Credits19Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits19.SetActiveRecursively(false);
            setCredits20();
        }
    }

    private void Credits20Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits20.SetActiveRecursively(false);
            setCredits21();
        }
    }

    private void Credits21Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits21.SetActiveRecursively(false);
            setCredits22();
        }
    }

    private void Credits22Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits22.SetActiveRecursively(false);
            setCredits23();
        }
    }

    private void Credits23Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits23.SetActiveRecursively(false);
            setCredits24();
        }
    }

    private void Credits24Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits24.SetActiveRecursively(false);
            setCredits25();
        }
    }

    private void Credits25Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits25.SetActiveRecursively(false);
            setCredits26();
        }
    }

    private void Credits26Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits26.SetActiveRecursively(false);
            setCredits27();
        }
    }

    private void Credits27Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits27.SetActiveRecursively(false);
            setCredits28();
        }
    }

    /// <summary>
    /// Ends the 7 s page, about 420 frames at 60 fps after setCredits28 loaded the timer.
    /// </summary>
    private void Credits28Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits28.SetActiveRecursively(false);
            setCredits29();
        }
    }

    /// <summary>
    /// Ends the 4.5 s page 29; from page 30 on, every numbered page is 4 s.
    /// </summary>
    private void Credits29Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits29.SetActiveRecursively(false);
            setCredits30();
        }
    }

    private void Credits30Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits30.SetActiveRecursively(false);
            setCredits31();
        }
    }

    private void Credits31Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits31.SetActiveRecursively(false);
            setCredits32();
        }
    }

    private void Credits32Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits32.SetActiveRecursively(false);
            setCredits33();
        }
    }

    private void Credits33Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits33.SetActiveRecursively(false);
            setCredits34();
        }
    }

    private void Credits34Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits34.SetActiveRecursively(false);
            setCredits35();
        }
    }

    /// <summary>
    /// Page 35 ends nominally 148.5 s after Start, five 4 s pages after page 30 began at 128.5 s.
    /// </summary>
    private void Credits35Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits35.SetActiveRecursively(false);
            setCredits36();
        }
    }

    private void Credits36Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits36.SetActiveRecursively(false);
            setCredits37();
        }
    }

    private void Credits37Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits37.SetActiveRecursively(false);
            setCredits38();
        }
    }

    private void Credits38Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits38.SetActiveRecursively(false);
            setCredits39();
        }
    }

    private void Credits39Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits39.SetActiveRecursively(false);
            setCredits40();
        }
    }

    /// <summary>
    /// The last numbered page hands over to creditsLast rather than to another numbered page. At
    /// that point about 172.5 s have passed since Start, which is the 2 s lead-in plus 170.5 s of
    /// pages, ignoring frame overshoot.
    /// </summary>
    private void Credits40Behaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            credits40.SetActiveRecursively(false);
            setCreditsLast();
        }
    }

    /// <summary>
    /// Ends the sequence by hiding the last page and asking CoreManager.Game for MenuState, the
    /// same call Escape makes. Nothing here resets state to start, so the sequence does not loop.
    /// </summary>
    private void CreditsLastBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0f)
        {
            creditsLast.SetActiveRecursively(false);
            CoreManager.Game.SetState(typeof(MenuState));
        }
    }

   

}

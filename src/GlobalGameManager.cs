/*
 * Runs a 100-cell snakes-and-ladders game for two pieces. Awake reads saved preferences to choose
 * one of five board layouts, single or two-player mode and automatic or touch-driven movement, and
 * Start hands out the first turn. Each frame, touchManager accepts a tap on the active side's dice
 * and starts a turn coroutine: it animates the dice, rolls 1–6 and walks the piece cell by cell.
 * checkTarget then resolves a win, ladder, snake or star cell, and either grants a bonus roll on a
 * six or passes the turn through changeTurn and roundTurnManager. Turn state lives in static
 * fields that all these coroutines share, with gameIsIdle and sixPrizeFlag deciding when a dice
 * tap is accepted. Cells are numbered from 1 and mapped to world positions through dummyPositions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobalGameManager : MonoBehaviour
{
    /// <summary>
    /// First player's piece. The ladder, snake and star coroutines update playerCell only when this
    /// object is named "__player_1", so the scene name must match for those moves to be recorded
    /// and for the turn to continue.
    /// </summary>
    public GameObject player_1;
    /// <summary>
    /// Second piece, played either by a second person or by the code in single mode. The ladder,
    /// snake and star coroutines update AICell only when this object is named "__AI".
    /// </summary>
    public GameObject AI;
    /// <summary>
    /// Index 0 is the second piece's texture in two-player mode and index 1 in single mode, so at
    /// least two textures are required.
    /// </summary>
    public Texture2D[] AITextures;
    /// <summary>
    /// First player's dice. touchManager recognises a tap on it only when the raycast hits an
    /// object named "Dice".
    /// </summary>
    public GameObject dice;
    /// <summary>
    /// Second side's dice. A tap counts only when the hit object is named "Dice_2", and only in
    /// two-player mode.
    /// </summary>
    public GameObject dice_2;
    /// <summary>
    /// One material per face, indexed by face value minus one. Both randomizeDice (indices 0–5) and
    /// adjastDiceFace (roll 1–6) need six entries.
    /// </summary>
    public Material[] diceMats;
    /// <summary>
    /// Slid toward x = 0 by gameIsFinished to reveal the result message set on winPlaneText.
    /// </summary>
    public GameObject winPlane;
    public GameObject winPlaneText;
    /// <summary>
    /// One prefab is picked at random for each of the five spawns at the end of a game, so the
    /// array must not be empty when fireworks play.
    /// </summary>
    public GameObject[] fireWorks;
    public GameObject starPrizeObject;
    public GameObject[] snakeWithElectricity;
    public GameObject backgroundPlane;
    /// <summary>
    /// Indexed directly by the saved "bgIndex", so it needs one texture for each layout case that
    /// Awake handles.
    /// </summary>
    public Texture2D[] backgroundTexture;
    public GameObject GUI_P1;
    public GameObject GUI_AI;
    /// <summary>
    /// Turn marker, moved between two fixed local positions by roundTurnManager to show whose turn
    /// it is.
    /// </summary>
    public GameObject GUI_Circle;
    // 100 position in the map
    public GameObject[] dummyPositions;
    // game objects on the map: ladder
    public GameObject[] ladderGO;
    // game objects on the map: snake
    public GameObject[] snakeGO;
    // game objects on the map: star
    public GameObject[] starGO;
    // heart icon, only shown on one background
    public GameObject heartIcon;
    /// <summary>
    /// These turn fields are static, so they outlive this component; Awake resets most of them on
    /// each load, while playersTurn and enemysTurn are set only by roundTurnManager.
    /// </summary>
    private static bool playersTurn;
    private static bool enemysTurn;
    /// <summary>
    /// True while no roll or move is in progress. It is cleared when a dice tap is accepted and set
    /// again by changeTurn or by an overshooting roll.
    /// </summary>
    private static bool gameIsIdle;
    /// <summary>
    /// Last roll of each side, 1–6. It chooses the dice face in adjastDiceFace and is read again by
    /// checkTarget to decide on a bonus roll.
    /// </summary>
    private static int playerDice;
    private static int AIDice;
    /// <summary>
    /// Board cells, 1–100. The turn coroutines set them to the target before animating, so
    /// checkTarget sees where the piece will end up.
    /// </summary>
    private static int playerCell;
    private static int AICell;
    /// <summary>
    /// Set after a six when the next roll needs a tap. It lets touchManager accept that tap even
    /// though gameIsIdle is still false, and the tap clears it.
    /// </summary>
    private static bool sixPrizeFlag;
    /// <summary>
    /// Public and static. Once a piece reaches cell 100, Update stops calling touchManager, so no
    /// more dice taps are taken.
    /// </summary>
    public static bool gameIsCompleted;
    /// <summary>
    /// When true, moves advance one cell per fresh touch or click instead of running on their own.
    /// </summary>
    private bool manualMove;
    public GameObject screenTextObject;
    /// <summary>
    /// Status message. showTexts copies it to screenTextObject every frame, so any coroutine can
    /// change what is shown just by assigning it.
    /// </summary>
    private string outputText;
    /// <summary>
    /// Each entry holds the foot cell in x and the top cell in y. In snakeCells, x is the head cell
    /// and y is the cell the piece slides down to.
    /// </summary>
    private Vector2[] ladderCells;
    private Vector2[] snakeCells;
    /// <summary>
    /// Cells that trigger a random forward or backward move in starCellFortune.
    /// </summary>
    private int[] starCells;
    /// <summary>
    /// In single mode, roundTurnManager starts the second side's turns itself and taps on Dice_2
    /// are ignored.
    /// </summary>
    private static bool singleMode;
    // game sounds
    public AudioClip diceRoll;
    /// <summary>
    /// All clips go through playSFX on this object's AudioSource.
    /// </summary>
    public AudioClip snakeBite;
    public AudioClip ladderRide;
    public AudioClip starCell;
    public AudioClip starCellOk;
    public AudioClip starCellBad;
    public AudioClip winGame;
    public AudioClip loseGame;
    public AudioClip swipeSfx;
    /// <summary>
    /// Set for each layout; they fix the sizes of ladderCells, snakeCells and starCells.
    /// </summary>
    private int totalLadders;
    private int totalSnakes;
    private int totalStars;
    /// <summary>
    /// Moved to the touched point when a touch begins.
    /// </summary>
    public GameObject slideTrailRenderer;
    public GameObject bubbleSplash;
    private Ray ray;
    /// <summary>
    /// True only on a frame where a touch begins or the mouse button is released. The manual move
    /// coroutines wait for it before each one-cell step.
    /// </summary>
    private static bool slideToMove;
    /// <summary>
    /// Seconds between random faces in randomizeDice: 15 faces × 0.05 s ≈ 0.75 s of dice animation.
    /// </summary>
    private float delay = 0.05f;
    private float distanceBetweenBeans;
    /// <summary>
    /// Allows one bubble splash per touch. It is cleared when a splash is spawned and reset on the
    /// first frame with no new touch and no mouse release.
    /// </summary>
    private bool bubbleFlag = true;

    /// <summary>
    /// Counts turns. Odd values belong to the first player and even values to the second side;
    /// roundTurnManager reads it modulo 2.
    /// </summary>
    private static int round = 0;

    /// <summary>
    /// Prepares everything before Start runs: it resets the shared state, reads the mode, layout
    /// and movement preferences, and places the board art to match the chosen background.
    /// </summary>
    void Awake()
    {
        // Starting at 1 makes the first roundTurnManager call give the turn to the first player,
        // since 1 % 2 == 1.
        round = 1;
        outputText = "Start...";
        gameIsIdle = true;
        playerDice = AIDice = 1;
        playerCell = AICell = 1;
        sixPrizeFlag = false;
        gameIsCompleted = false;
        Application.targetFrameRate = 30;
        // Same local position that roundTurnManager uses for the first player's marker.
        GUI_Circle.transform.localPosition = new Vector3(-0.06f, -0.1f, -0.78f);
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice the game runs in
        // two-player mode.
        if (PlayerPrefs.GetInt("singleMode") == 1)
        {
            singleMode = true;
        }
        else
        {
            singleMode = false;
        }
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // initialization
        heartIcon.SetActive(false);
        // A missing key reads as 0, the first layout. The value must be 0–4: any other value
        // matches no case below, which leaves the cell arrays unset even though checkTarget reads
        // them.
        int bgIndex = PlayerPrefs.GetInt("bgIndex");
        backgroundPlane.GetComponent<Renderer>().material.mainTexture = backgroundTexture[bgIndex];
        // init map: background based
        switch (bgIndex)
        {
            // Each case gives the counts, the ladder, snake and star cell pairs, and the world
            // positions that line the board art up with this background.
            case 0: // with ladders 6, 17, 36, 57, 89
                // statistics: cell number, step over
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                // ladders
                ladderCells = new Vector2[totalLadders];
                // Landing on cell 6 lifts the piece to 27, because checkTarget matches x and
                // riseByLadder moves to y.
                ladderCells[0] = new Vector2(6f, 27f);
                ladderCells[1] = new Vector2(17f, 39f);
                ladderCells[2] = new Vector2(36f, 55f);
                ladderCells[3] = new Vector2(57f, 77f);
                ladderCells[4] = new Vector2(89f, 93f);
                ladderGO[0].transform.position = new Vector3(0.74f, 0.03f, -1.87f);
                ladderGO[1].transform.position = new Vector3(-1.77f, 0.02f, -0.87f);
                ladderGO[2].transform.position = new Vector3(0.13f, 0.03f, 0.79f);
                ladderGO[3].transform.position = new Vector3(-0.99f, 0.03f, 2.67f);
                ladderGO[4].transform.position = new Vector3(2.21f, 0.03f, 5.05f);
                // snakes
                snakeCells = new Vector2[totalSnakes];
                // Landing on 29 drops the piece to 16 through biteBySnake.
                snakeCells[0] = new Vector2(29f, 16f);
                snakeCells[1] = new Vector2(45f, 19f);
                snakeCells[2] = new Vector2(73f, 54f);
                snakeCells[3] = new Vector2(79f, 62f);
                snakeCells[4] = new Vector2(99f, 76f);
                snakeGO[0].transform.position = new Vector3(1.14f, 0.03f, -0.72f);
                snakeGO[1].transform.position = new Vector3(-1.45f, 0.03f, -0.41f);
                snakeGO[2].transform.position = new Vector3(-1.77f, 0.03f, 4.55f);
                snakeGO[3].transform.position = new Vector3(-2.58f, 0.03f, 3.24f);
                snakeGO[4].transform.position = new Vector3(2.01f, 0.03f, 2.71f);
                // stars
                starCells = new int[totalStars];
                // Star cells need no particular order, because checkTarget scans the whole array.
                starCells[0] = 8;
                starCells[1] = 25;
                starCells[2] = 58;
                starCells[3] = 96;
                starGO[0].transform.position = new Vector3(1.81f, 0.03f, -2.72f);
                starGO[1].transform.position = new Vector3(-0.3f, 0.03f, -0.95f);
                starGO[2].transform.position = new Vector3(-1.73f, 0.03f, 1.82f);
                starGO[3].transform.position = new Vector3(-0.32f, 0.03f, 5.47f);
                break;
            case 1: // with ladders 22, 32, 59, 74, 6
                // statistics: cell number, step over
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                // ladders
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(22f, 43f);
                ladderCells[1] = new Vector2(32f, 54f);
                ladderCells[2] = new Vector2(59f, 78f);
                ladderCells[3] = new Vector2(74f, 94f);
                ladderCells[4] = new Vector2(6f, 16f);
                ladderGO[0].transform.position = new Vector3(-2.03f, 0.03f, -0.04f);
                ladderGO[1].transform.position = new Vector3(1.77f, 0.02f, 0.94f);
                ladderGO[2].transform.position = new Vector3(-2.03f, 0.03f, 2.81f);
                ladderGO[3].transform.position = new Vector3(1.08f, 0.03f, 4.57f);
                ladderGO[4].transform.position = new Vector3(0.04f, 0.03f, -2.35f);
                // snakes
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(14f, 3f);
                snakeCells[1] = new Vector2(70f, 34f);
                snakeCells[2] = new Vector2(64f, 47f);
                snakeCells[3] = new Vector2(89f, 72f);
                snakeCells[4] = new Vector2(98f, 79f);
                snakeGO[0].transform.position = new Vector3(-0.18f, 0.03f, -1.74f);
                snakeGO[1].transform.position = new Vector3(2.28f, 0.03f, 1.42f);
                snakeGO[2].transform.position = new Vector3(-0.34f, 0.03f, 1.89f);
                snakeGO[3].transform.position = new Vector3(2.32f, 0.03f, 4.15f);
                snakeGO[4].transform.position = new Vector3(-1.5f, 0.03f, 4.58f);
                // stars
                starCells = new int[totalStars];
                starCells[0] = 11;
                starCells[1] = 35;
                starCells[2] = 67;
                starCells[3] = 82;
                starGO[0].transform.position = new Vector3(3.18f, 0.03f, -1.82f);
                starGO[1].transform.position = new Vector3(0.39f, 0.03f, -0.00f);
                starGO[2].transform.position = new Vector3(1.07f, 0.03f, 2.78f);
                starGO[3].transform.position = new Vector3(-2.45f, 0.03f, 4.56f);
                break;
            case 2: // with ladders 9, 26, 41, 54, 76
                // statistics: cell number, step over
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                // ladders
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(9f, 30f);
                ladderCells[1] = new Vector2(26f, 44f);
                ladderCells[2] = new Vector2(41f, 62f);
                ladderCells[3] = new Vector2(54f, 74f);
                ladderCells[4] = new Vector2(76f, 84f);
                ladderGO[0].transform.position = new Vector3(2.89f, 0.03f, -1.73f);
                ladderGO[1].transform.position = new Vector3(-0.35f, 0.02f, -0.00f);
                ladderGO[2].transform.position = new Vector3(-2.81f, 0.03f, 1.86f);
                ladderGO[3].transform.position = new Vector3(1.11f, 0.02f, 2.68f);
                ladderGO[4].transform.position = new Vector3(-0.77f, 0.03f, 4.15f);
                // snakes
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(52f, 45f);
                snakeCells[1] = new Vector2(32f, 6f);
                snakeCells[2] = new Vector2(39f, 16f);
                snakeCells[3] = new Vector2(99f, 82f);
                snakeCells[4] = new Vector2(96f, 77f);
                snakeGO[0].transform.position = new Vector3(1.15f, 0.03f, 1.87f);
                snakeGO[1].transform.position = new Vector3(1.48f, 0.03f, -1.28f);
                snakeGO[2].transform.position = new Vector3(-1.75f, 0.03f, -0.96f);
                snakeGO[3].transform.position = new Vector3(-2.59f, 0.03f, 5.03f);
                snakeGO[4].transform.position = new Vector3(-0.09f, 0.02f, 4.59f);
                // stars
                starCells = new int[totalStars];
                starCells[0] = 18;
                starCells[1] = 7;
                starCells[2] = 56;
                starCells[3] = 93;
                starGO[0].transform.position = new Vector3(-1.71f, 0.03f, -1.85f);
                starGO[1].transform.position = new Vector3(1.10f, 0.03f, -2.72f);
                starGO[2].transform.position = new Vector3(-0.32f, 0.03f, 1.84f);
                starGO[3].transform.position = new Vector3(1.80f, 0.03f, 5.44f);
                // background with heart icon
                heartIcon.SetActive(true);
                // Only this layout shows the heart icon; it was hidden above for all layouts.
                break;
            case 3: // with ladders 3, 13, 38, 55, 85
                // statistics: cell number, step over
                totalLadders = 5;
                // Six snakes here, so snakeGO needs at least six entries.
                totalSnakes = 6;
                totalStars = 4;
                // ladders
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(3f, 24f);
                ladderCells[1] = new Vector2(13f, 35f);
                ladderCells[2] = new Vector2(38f, 57f);
                ladderCells[3] = new Vector2(55f, 75f);
                ladderCells[4] = new Vector2(85f, 97f);
                ladderGO[0].transform.position = new Vector3(-1.38f, 0.03f, -1.79f);
                ladderGO[1].transform.position = new Vector3(1.03f, 0.02f, -0.92f);
                ladderGO[2].transform.position = new Vector3(-1.35f, 0.03f, 0.87f);
                ladderGO[3].transform.position = new Vector3(0.35f, 0.02f, 2.65f);
                ladderGO[4].transform.position = new Vector3(-0.69f, 0.03f, 4.92f);
                // snakes
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(15f, 2f);
                snakeCells[1] = new Vector2(64f, 40f);
                snakeCells[2] = new Vector2(54f, 31f);
                snakeCells[3] = new Vector2(89f, 72f);
                snakeCells[4] = new Vector2(95f, 76f);
                snakeCells[5] = new Vector2(99f, 77f);
                snakeGO[0].transform.position = new Vector3(-0.92f, 0.03f, -1.66f);
                snakeGO[1].transform.position = new Vector3(-2.07f, 0.03f, 1.49f);
                snakeGO[2].transform.position = new Vector3(1.78f, 0.03f, 0.94f);
                snakeGO[3].transform.position = new Vector3(2.27f, 0.03f, 4.19f);
                snakeGO[4].transform.position = new Vector3(0.62f, 0.02f, 4.55f);
                snakeGO[5].transform.position = new Vector3(-2.27f, 0.02f, 4.58f);
                // stars
                starCells = new int[totalStars];
                starCells[0] = 16;
                starCells[1] = 32;
                starCells[2] = 62;
                starCells[3] = 93;
                starGO[0].transform.position = new Vector3(-0.33f, 0.03f, -1.88f);
                starGO[1].transform.position = new Vector3(2.52f, 0.03f, -0.05f);
                starGO[2].transform.position = new Vector3(-2.41f, 0.03f, 2.73f);
                starGO[3].transform.position = new Vector3(1.80f, 0.03f, 5.47f);
                break;
            case 4: // with ladders 3, 28, 40, 66, 56
                // statistics: cell number, step over
                totalLadders = 5;
                // This layout uses seven snakes and nine stars, so snakeGO needs seven entries and
                // starGO nine.
                totalSnakes = 7;
                totalStars = 9;
                // ladders
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(3f, 24f);
                ladderCells[1] = new Vector2(28f, 46f);
                ladderCells[2] = new Vector2(40f, 59f);
                ladderCells[3] = new Vector2(66f, 86f);
                ladderCells[4] = new Vector2(56f, 64f);
                ladderGO[0].transform.position = new Vector3(-1.33f, 0.03f, -1.79f);
                ladderGO[1].transform.position = new Vector3(1.01f, 0.02f, 0.11f);
                ladderGO[2].transform.position = new Vector3(-2.85f, 0.03f, 0.87f);
                ladderGO[3].transform.position = new Vector3(0.35f, 0.02f, 3.62f);
                ladderGO[4].transform.position = new Vector3(-0.66f, 0.03f, 2.27f);
                // snakes
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(90f, 75f);
                snakeCells[1] = new Vector2(32f, 7f);
                snakeCells[2] = new Vector2(22f, 5f);
                snakeCells[3] = new Vector2(96f, 85f);
                snakeCells[4] = new Vector2(76f, 57f);
                snakeCells[5] = new Vector2(68f, 50f);
                // A snake from 99 to 23 sends a piece back 76 cells.
                snakeCells[6] = new Vector2(99f, 23f);
                snakeGO[0].transform.position = new Vector3(1.83f, 0.03f, 4.61f);
                snakeGO[1].transform.position = new Vector3(1.82f, 0.03f, -1.28f);
                snakeGO[2].transform.position = new Vector3(-1.77f, 0.03f, -1.78f);
                snakeGO[3].transform.position = new Vector3(-0.51f, 0.03f, 5.09f);
                snakeGO[4].transform.position = new Vector3(-0.16f, 0.02f, 2.71f);
                snakeGO[5].transform.position = new Vector3(1.93f, 0.02f, 1.80f);
                snakeGO[6].transform.position = new Vector3(-2.30f, 0.02f, 2.32f);
                // stars
                starCells = new int[totalStars];
                starCells[0] = 8;
                starCells[1] = 16;
                starCells[2] = 27;
                starCells[3] = 36;
                starCells[4] = 48;
                starCells[5] = 58;
                starCells[6] = 73;
                starCells[7] = 83;
                starCells[8] = 92;
                starGO[0].transform.position = new Vector3(1.79f, 0.03f, -2.70f);
                starGO[1].transform.position = new Vector3(-0.32f, 0.03f, -1.83f);
                starGO[2].transform.position = new Vector3(1.09f, 0.03f, -0.97f);
                starGO[3].transform.position = new Vector3(-0.32f, 0.02f, -0.04f);
                starGO[4].transform.position = new Vector3(1.82f, 0.02f, 0.85f);
                starGO[5].transform.position = new Vector3(-1.75f, 0.02f, 1.81f);
                starGO[6].transform.position = new Vector3(1.83f, 0.02f, 3.65f);
                starGO[7].transform.position = new Vector3(-1.75f, 0.02f, 4.61f);
                starGO[8].transform.position = new Vector3(2.55f, 0.02f, 5.46f);
                break;
        }
        // change 2nd player's image for a single game play
        if (singleMode)
        {
            // In single mode both the board piece and its GUI icon get the second texture. In
            // two-player mode only the board piece is retextured.
            AI.GetComponent<Renderer>().material.mainTexture = AITextures[1];
            GUI_AI.GetComponent<Renderer>().material.mainTexture = AITextures[1];
        }
        else // multi play mode
        {
            AI.GetComponent<Renderer>().material.mainTexture = AITextures[0];
        }
        // get saved preference
        if (PlayerPrefs.GetInt("manualMove") == 1)
        {
            // A missing "manualMove" key reads as 0, so automatic movement is the default.
            manualMove = true;
        }
        else
        {
            manualMove = false;
        }
    }

    /// <summary>
    /// Runs after Awake, so the layout and mode are ready before roundTurnManager hands out the
    /// first turn.
    /// </summary>
    void Start()
    {
        roundTurnManager();
    }

    void Update()
    {
        // Input stops once the game ends, but the status text, dice faces and trail keep updating
        // every frame.
        if (!gameIsCompleted)
        {
            touchManager();
        }
        showTexts();
        preventZfightOnSameCell();
        adjastDiceFace();
        renderSlideTrail();
    }

    /// <summary>
    /// Turns touch and mouse input into the one-frame slideToMove pulse used by manual movement. It
    /// also places the trail and, once per touch, a splash at the point under the finger.
    /// </summary>
    void renderSlideTrail()
    {
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began)
        {
            // The ray's origin x and z place the splash and trail at a fixed height of 1.
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
            if (bubbleFlag == true)
            {
                // The splash is spawned only when gfxActivator.gfxActiveFlag equals 1; bubbleFlag
                // is cleared either way.
                if (gfxActivator.gfxActiveFlag == 1)
                {
                    Instantiate(bubbleSplash, new Vector3(ray.origin.x, 1.0f, ray.origin.z), Quaternion.Euler(new Vector3(0, 180, 0)));
                }
                bubbleFlag = false;
            }
            slideToMove = true;
            slideTrailRenderer.transform.position = new Vector3(ray.origin.x, 1.0f, ray.origin.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A mouse release also pulses slideToMove, so a manual move can be stepped with clicks
            // as well as touches.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            slideToMove = true;
        }
        else
        {
            // Any frame with no new touch and no mouse release clears the pulse, so a finger held
            // down does not keep moving the piece.
            bubbleFlag = true;
            slideToMove = false;
        }
    }

    /// <summary>
    /// Each frame, sets the active side's dice to the face of its last roll (value 1–6 maps to
    /// material 0–5). The other dice keeps whatever material it had.
    /// </summary>
    void adjastDiceFace()
    {
        if (playersTurn == true)
        {
            dice.GetComponent<Renderer>().material = diceMats[playerDice - 1];
        }
        else
        {
            dice_2.GetComponent<Renderer>().material = diceMats[AIDice - 1];
        }
    }

    /// <summary>
    /// Flashes 15 random faces 0.05 s apart. Random.Range(0, 6) with integer bounds gives 0–5, so
    /// every diceMats index is valid.
    /// </summary>
    IEnumerator randomizeDice(GameObject _dice)
    {
        int cnt = 0;
        while (cnt < 15)
        {
            _dice.GetComponent<Renderer>().material = diceMats[Random.Range(0, 6)];
            yield return new WaitForSeconds(delay);
            cnt++;
        }
    }

    void preventZfightOnSameCell()
    {
        // When both pieces stand within 0.1 units of each other, they are pushed apart in x and z
        // so they don't render inside one another.
        distanceBetweenBeans = Vector3.Distance(player_1.transform.position, AI.transform.position);
        if (distanceBetweenBeans < 0.1f)
        {
            // Starting from the same point, the offsets differ by (0.1, 0.255) in x and z, about
            // 0.27 apart. That is above the 0.1 threshold, so the nudge happens once per shared
            // cell.
            player_1.transform.position += new Vector3(0.075f, 0, 0.18f);
            AI.transform.position -= new Vector3(0.025f, 0, 0.075f);
        }
    }

    /// <summary>
    /// Accepts dice taps on mouse-button release. The side whose turn it is may roll when no turn
    /// is running, or when a six bonus is pending.
    /// </summary>
    void touchManager()
    {
        // player1: touching dice to move their beans
        if ((Input.GetMouseButtonUp(0) && playersTurn == true && gameIsIdle == true) || (Input.GetMouseButtonUp(0) && playersTurn == true && sixPrizeFlag == true))
        {
            // The raycast is tested against the object's name, not its reference, so only an
            // object named exactly "Dice" counts.
            RaycastHit _hitObj;
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(_ray, out _hitObj))
            {
                if (_hitObj.transform.gameObject.name == "Dice")
                {
                    playSFX(diceRoll);
                    // Both flags are cleared before the coroutine starts, so further taps are
                    // ignored until the turn ends or another six sets sixPrizeFlag.
                    sixPrizeFlag = false;
                    gameIsIdle = false;
                    StartCoroutine(manageUsersTurn());
                }
            }
        }
        // AI: touching dice to move their beans
        if ((Input.GetMouseButtonUp(0) && enemysTurn == true && gameIsIdle == true && !singleMode) || (Input.GetMouseButtonUp(0) && enemysTurn == true && sixPrizeFlag == true && !singleMode))
        {
            // The second side's dice is handled only in two-player mode; in single mode,
            // roundTurnManager and checkTarget start those turns.
            RaycastHit _hitObj;
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(_ray, out _hitObj))
            {
                if (_hitObj.transform.gameObject.name == "Dice_2")
                {
                    playSFX(diceRoll);
                    sixPrizeFlag = false;
                    gameIsIdle = false;
                    StartCoroutine(manageAITurn());
                }
            }
        }
    }

    // user1 turn
    IEnumerator manageUsersTurn()
    { 
        // Runs one roll for the first player. It waits for the dice animation, rolls, applies the
        // exact-landing rule and then starts the automatic or manual move.
        outputText = LanguageManager.Translate("LANG_ROLL_WAIT");
        yield return StartCoroutine(randomizeDice(dice));
        // The integer Random.Range excludes its upper bound, so the roll is 1–6.
        playerDice = Random.Range(1, 7);
        // The piece must land exactly on 100. At cell 97 only 3 cells remain, so a roll of 4 or
        // more forfeits the move and passes the turn after one second, even if the roll was a six.
        int cellRemained = 100 - playerCell;
        if (playerDice > cellRemained)
        {
            outputText = LanguageManager.Translate("LANG_OOPS_OPEN") + playerDice + LanguageManager.Translate("LANG_BIG_CLOSE");
            yield return new WaitForSeconds(1);
            gameIsIdle = true;
            round++;
            roundTurnManager();
            yield break;
        }
        if (playerDice == 6)
        {
            outputText = LanguageManager.Translate("LANG_WOW_OPEN") + playerDice + LanguageManager.Translate("LANG_WOW_CLOSE");
        }
        else
        {
            outputText = LanguageManager.Translate("LANG_YOUGOT_OPEN") + playerDice + LanguageManager.Translate("LANG_YOUGOT_CLOSE");
        }
        // The new cell is stored before the animation so the highlight, and checkTarget at the end
        // of the move, use the destination.
        int currentCell = playerCell;
        int targetCell = currentCell + playerDice;
        if (targetCell > 100)
        {
            targetCell = 100;
        }
        playerCell = targetCell;
        // Lights the marker on the destination cell; checkTarget turns it off again.
        highlightTargetCell(playerCell, true);
        // With manual movement the piece waits for touches, otherwise it walks straight away.
        if (manualMove == true)
        {
            StartCoroutine(startDelayedMove(currentCell, targetCell));
        }
        else
        {
            StartCoroutine(movePlayersBeanStepByStep(currentCell, targetCell));
        }
    }

    /// <summary>
    /// Shows or hides the marker renderer of a 1-based cell (cell n uses dummyPositions[n - 1]).
    /// </summary>
    void highlightTargetCell(int _targetCell, bool _action)
    {
        if (_action == true)
        {
            dummyPositions[_targetCell - 1].GetComponent<Renderer>().enabled = true;
        }
        else
        {
            dummyPositions[_targetCell - 1].GetComponent<Renderer>().enabled = false;
        }
    }

    /// <summary>
    /// Waits for the first slideToMove pulse and then hands off to the manual mover. _t grows by
    /// deltaTime / 3000, so at 30 fps (1/90000 per frame) the wait ends without moving only after
    /// about 90000 frames, roughly 50 minutes.
    /// </summary>
    IEnumerator startDelayedMove(int _currentCell, int _targetCell)
    {
        float _t = 0;
        while (_t <= 1.0f)
        {
            _t += Time.deltaTime / 3000;
            if (slideToMove == true)
            {
                StartCoroutine(movePlayersBeanStepByStepManual(_currentCell, _targetCell));
                yield break;
            }
            yield return 0;
        }
    }

    // user1 move on map
    IEnumerator movePlayersBeanStepByStep(int _start, int _end)
    {
        int totalStep = _end - _start;
        int cnt = 0;
        while (cnt < totalStep)
        {
            float t = 0;
            while (t <= 1.0f)
            {
                t += Time.deltaTime * 2f;
                // SmoothStep eases each leg and clamps t to 1, so the last frame of a leg lands
                // exactly on the next cell. Height is kept unchanged.
                player_1.transform.position = new Vector3(
                    Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt + 1).x, t),
                    player_1.transform.position.y,
                    Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt + 1).z, t)
                );
                yield return 0;
            }
            cnt++;
        }
        // check current position after step jump |__player_1
        if (Vector3.Distance(player_1.transform.position, interpretTo(_end)) < 0.25f)
        {
            // The turn logic continues only through this distance check after the final leg, which
            // normally passes because the last leg ends exactly on the destination.
            print("Check Destination...");
            checkTarget("__player_1");
        }
    }

    // user1 move on map
    IEnumerator movePlayersBeanStepByStepManual(int _start, int _end)
    {
        int totalStep = _end - _start;
        int cnt = 0;
        while (cnt < totalStep)
        {
            // The pulse is checked only between legs, so a tap made during a leg's glide does not
            // queue the next step.
            while (slideToMove == false)
            {
                yield return 0;
            }
            float t = 0;
            while (t <= 1.0f)
            {
                t += Time.deltaTime * 2f;
                player_1.transform.position = new Vector3(
                    Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt + 1).x, t),
                    player_1.transform.position.y,
                    Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt + 1).z, t)
                );
                yield return 0;
            }
            cnt++;
        }
        // check current position after step jump
        if (Vector3.Distance(player_1.transform.position, interpretTo(_end)) < 0.25f)
        {
            checkTarget("__player_1");
        }
    }

    // 2nd user's turn
    IEnumerator manageAITurn()
    {
        if (singleMode)
        {
            outputText = LanguageManager.Translate("LANG_AI_ROLL_WAIT");
        }
        else
        {
            outputText = LanguageManager.Translate("LANG_ROLL_WAIT");
        }
        playSFX(diceRoll);
        yield return StartCoroutine(randomizeDice(dice_2));
        // Rolls 1–6, and the same overshoot check applies: the move is forfeited and the turn
        // passes after one second.
        AIDice = Random.Range(1, 7);
        int cellRemained = 100 - AICell;
        if (AIDice > cellRemained)
        {
            outputText = LanguageManager.Translate ("LANG_OOPS_OPEN") + AIDice + LanguageManager.Translate ("LANG_BIG_CLOSE");
            yield return new WaitForSeconds(1);
            gameIsIdle = true;
            round++;
            roundTurnManager();
            yield break;
        }
        if (AIDice == 6)
        {
            if (singleMode)
            {
                // In single mode a six is announced as a roll-again; checkTarget then starts the
                // next AI turn straight away.
                outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN") + AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
            }
            else
            {
                outputText = LanguageManager.Translate("LANG_SEC_PLAYER_GOT_N_OPEN") + AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
            }
         }
        else
        {
            if (singleMode)
            {
                outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN") + AIDice + " ";
            }
            else
            {
                outputText = LanguageManager.Translate("LANG_SEC_PLAYER_GOT_OPEN") + AIDice + " ";
            }
        }
        int currentCell = AICell;
        int targetCell = currentCell + AIDice;
        if (targetCell > 100)
        {
            targetCell = 100;
        }
        AICell = targetCell;
        highlightTargetCell(AICell, true);
        // In single mode the second piece always walks by itself, whatever the manualMove setting.
        if (singleMode) 
        {
            StartCoroutine(moveAIBeanStepByStep(currentCell, targetCell));
        }
        else
        {
            if (manualMove == true)
            {
                StartCoroutine(startAIDelayedMove(currentCell, targetCell));
            }
            else
            {
                StartCoroutine(moveAIBeanStepByStep(currentCell, targetCell));
            }
        }
    }

    // AI manual moving
    IEnumerator startAIDelayedMove(int _currentCell, int _targetCell)
    {
        float _t = 0;
        while (_t <= 1.0f)
        {
            _t += Time.deltaTime / 3000;
            if (slideToMove == true)
            {
                StartCoroutine(moveAIBeanStepByStepManual(_currentCell, _targetCell));
                yield break;
            }
            yield return 0;
        }
    }

    // AI move on map
    IEnumerator moveAIBeanStepByStep(int _start, int _end)
    {
        int totalStep = _end - _start;
        int cnt = 0;
        while (cnt < totalStep)
        {
            float t = 0;
            while (t <= 1.0f)
            {
                t += Time.deltaTime * 2.5f;
                AI.transform.position = new Vector3(
                    Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt + 1).x, t),
                    AI.transform.position.y,
                    Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt + 1).z, t)
                );
                yield return 0;
            }
            cnt++;
        }
        // check current position after step jump
        if (Vector3.Distance(AI.transform.position, interpretTo(_end)) < 0.25f)
        {
            checkTarget("__AI");
        }
    }

    // AI manual move on map
    IEnumerator moveAIBeanStepByStepManual(int _start, int _end)
    {
        int totalStep = _end - _start;
        int cnt = 0;
        while (cnt < totalStep)
        {
            while (slideToMove == false)
            {
                yield return 0;
            }
            float t = 0;
            while (t <= 1.0f)
            {
                t += Time.deltaTime * 2f;
                AI.transform.position = new Vector3(
                    Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt + 1).x, t),
                    AI.transform.position.y,
                    Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt + 1).z, t)
                );
                yield return 0;
            }
            cnt++;
        }
        // check current position after step jump
        if (Vector3.Distance(AI.transform.position, interpretTo(_end)) < 0.25f)
        {
            checkTarget("__AI");
        }
    }

    // Check-Target
    void checkTarget(string _gamer)
    {
        // Cell 100 ends the game at once. The early return leaves gameIsIdle false, and
        // gameIsCompleted stops touchManager.
        if (playerCell == 100)
        {
            gameIsCompleted = true;
            StartCoroutine(gameIsFinished("win"));
            highlightTargetCell(playerCell, false);
            return;
        }
        if (AICell == 100)
        {
            gameIsCompleted = true;
            // The second side reaching 100 is reported as "lose"; gameIsFinished words it as the
            // second player's win in two-player mode.
            StartCoroutine(gameIsFinished("lose"));
            highlightTargetCell(AICell, false);
            return;
        }
        // ladder point
        for (int i = 0; i < ladderCells.Length; i++)
        {
            // The first match starts a glide coroutine and returns. That coroutine updates the
            // cell and calls checkTarget again, so moves can chain, for example a star move that
            // lands on a ladder foot.
            if (playerCell == ladderCells[i].x)
            {
                highlightTargetCell(playerCell, false);
                StartCoroutine(riseByLadder(player_1, ladderCells[i]));
                return;
            }
            if (AICell == ladderCells[i].x)
            {
                highlightTargetCell(AICell, false);
                StartCoroutine(riseByLadder(AI, ladderCells[i]));
                return;
            }
        }
        // snake point
        for (int i = 0; i < snakeCells.Length; i++)
        {
            if (playerCell == snakeCells[i].x)
            {
                highlightTargetCell(playerCell, false);
                StartCoroutine(biteBySnake(player_1, snakeCells[i]));
                return;
            }
            if (AICell == snakeCells[i].x)
            {
                highlightTargetCell(AICell, false);
                StartCoroutine(biteBySnake(AI, snakeCells[i]));
                return;
            }
        }
        // star point
        for (int i = 0; i < starCells.Length; i++)
        {
            // Star cells are plain ints, compared directly rather than through x.
            if (playerCell == starCells[i])
            {
                highlightTargetCell(playerCell, false);
                StartCoroutine(starCellFortune(player_1, starCells[i]));
                return;
            }
            if (AICell == starCells[i])
            {
                highlightTargetCell(AICell, false);
                StartCoroutine(starCellFortune(AI, starCells[i]));
                return;
            }
        }

        // switch between players
        switch (_gamer)
        {
            // Reached only after no special cell matched. Because AIDice still holds the last
            // roll, a six earns the extra roll even after a ladder, snake or star moved the piece.
            case "__AI":
                if (AIDice == 6)
                {
                    if (singleMode)
                    {
                        highlightTargetCell(AICell, false);
                        outputText = LanguageManager.Translate("LANG_AI_ROLL_AGAIN");
                        // In single mode the next AI roll starts right away. gameIsIdle is still
                        // false, so the first player's dice taps stay blocked.
                        StartCoroutine(manageAITurn());
                    }
                    else
                    {
                        highlightTargetCell(AICell, false);
                        outputText = LanguageManager.Translate("LANG_SEC_PLAYER_TURN");
                        // In two-player mode the second player must tap Dice_2 again; sixPrizeFlag
                        // lets that tap through while gameIsIdle is false.
                        sixPrizeFlag = true;
                    }
                    return;
                }
                break;
            case "__player_1":
                if (playerDice == 6)
                {
                    highlightTargetCell(playerCell, false);
                    outputText = LanguageManager.Translate("LANG_YOU_ROLL_AGAIN");
                    // playersTurn is unchanged, so this flag lets the first player's next tap on
                    // Dice roll again.
                    sixPrizeFlag = true;
                    return;
                }
                break;
            // "__player_2" adds nothing and falls through to a normal turn change.
            case "__player_2":
                break;
        }
        print("Change turns....");
        // Both highlights are cleared, whichever piece moved, before the turn passes.
        highlightTargetCell(playerCell, false);
        highlightTargetCell(AICell, false);
        changeTurn();
    }

    /// <summary>
    /// Ends a turn: marks the game idle so dice taps are accepted again, advances round and lets
    /// roundTurnManager assign the next side.
    /// </summary>
    void changeTurn()
    {
        gameIsIdle = true;
        round++;
        roundTurnManager();
    }

    // star: points
    IEnumerator starCellFortune(GameObject _gamer, int _start)
    {
        outputText = LanguageManager.Translate("LANG_WHAT_HAPPEN");
        playSFX(starCell);
        // 0 means forward and 1 means backward; the integer range excludes 2.
        int attributeToApply = Random.Range(0, 2);
        int attributePower = Random.Range(1, 7);
        if (_start == 96)
        {
            // From star cell 96 the power is capped at 1–4, so a forward move stops at 100 at most
            // (96 + 4).
            attributePower = Random.Range(1, 5);
        }
        // The prize object is spawned at the star cell's x and z, at height 1.
        Instantiate(starPrizeObject, new Vector3(interpretTo(_start).x, 1.0f, interpretTo(_start).z), Quaternion.Euler(new Vector3(0, 180, 0)));
        if (attributeToApply == 0)
        {
            // The signed amount is stored in starPrize.point: positive for forward, negative for
            // backward.
            starPrize.point = attributePower * 1; // positive move
        }
        else if (attributeToApply == 1)
        {
            starPrize.point = attributePower * -1; // negative move
        }
        yield return new WaitForSeconds(2.5f);
        
        switch (attributeToApply)
        {
            case 0:
                outputText = LanguageManager.Translate("LANG_MOVE_OPEN") + attributePower + LanguageManager.Translate("LANG_BLOCK_FORW_CLOSE");
                playSFX(starCellOk);
                float t = 0;
                while (t <= 1.0f)
                {
                    // At 0.75 per second the glide takes about 1.33 s and goes straight to the
                    // target cell, not cell by cell.
                    t += Time.deltaTime * 0.75f;
                    _gamer.transform.position = new Vector3(
                        Mathf.SmoothStep(interpretTo(_start).x, interpretTo(_start + attributePower).x, t),
                        _gamer.transform.position.y,
                        Mathf.SmoothStep(interpretTo(_start).z, interpretTo(_start + attributePower).z, t)
                    );
                    yield return 0;
                }
                // The cell is recorded only after the glide arrives, unlike dice moves, and only
                // for pieces with the expected names.
                if (Vector3.Distance(_gamer.transform.position, interpretTo(_start + attributePower)) < 0.25f)
                {
                    if (_gamer.name == "__AI")
                    {
                        AICell = _start + attributePower;
                        checkTarget("__AI");
                    }
                    else
                    {
                        if (_gamer.name == "__player_1")
                        {
                            playerCell = _start + attributePower;
                            checkTarget("__player_1");
                        }
                    }
                }
                break;
            case 1:
                outputText = LanguageManager.Translate("LANG_MOVE_OPEN") + attributePower + LanguageManager.Translate("LANG_BLOCK_BACK_CLOSE");
                playSFX(starCellBad);
                float t2 = 0;
                while (t2 <= 1.0f)
                {
                    t2 += Time.deltaTime * 0.75f;
                    _gamer.transform.position = new Vector3(
                        Mathf.SmoothStep(interpretTo(_start).x, interpretTo(_start - attributePower).x, t2),
                        _gamer.transform.position.y,
                        Mathf.SmoothStep(interpretTo(_start).z, interpretTo(_start - attributePower).z, t2)
                    );
                    yield return 0;
                }
                // A backward star move from the lowest star cell in any layout, 7, stays on the
                // board: 7 - 6 = 1.
                if (Vector3.Distance(_gamer.transform.position, interpretTo(_start - attributePower)) < 0.25f)
                {
                    if (_gamer.name == "__AI")
                    {
                        AICell = _start - attributePower;
                        checkTarget("__AI");
                    }
                    else
                    {
                        if (_gamer.name == "__player_1")
                        {
                            playerCell = _start - attributePower;
                            checkTarget("__player_1");
                        }
                    }
                }
                break;
        }
    }

    // ladder: points
    IEnumerator riseByLadder(GameObject _gamer, Vector2 _fromTo)
    {
        // The Vector2 components are stored as floats and cast back to whole cell numbers here.
        int _from = (int)_fromTo.x;
        int _to = (int)_fromTo.y;
        outputText = LanguageManager.Translate("LANG_HIT_JACKPOT");
        playSFX(ladderRide);
        float t = 0;
        while (t <= 1.0f)
        {
            t += Time.deltaTime * 0.75f;
            _gamer.transform.position = new Vector3(
                Mathf.SmoothStep(interpretTo(_from).x, interpretTo(_to).x, t),
                _gamer.transform.position.y,
                Mathf.SmoothStep(interpretTo(_from).z, interpretTo(_to).z, t)
            );
            yield return 0;
        }
        if (Vector3.Distance(_gamer.transform.position, interpretTo(_to)) < 0.25f)
        {
            if (_gamer.name == "__AI")
            {
                AICell = _to;
                checkTarget("__AI");
            }
            else
            {
                if (_gamer.name == "__player_1")
                {
                    playerCell = _to;
                    checkTarget("__player_1");
                }
            }
        }
    }

    // snake: points
    IEnumerator biteBySnake(GameObject _gamer, Vector2 _fromTo)
    {
        int _from = (int)_fromTo.x;
        int _to = (int)_fromTo.y;
        outputText = LanguageManager.Translate("LANG_SNAKE_BITE");
        playSFX(snakeBite);
        float t = 0;
        while (t <= 1.0f)
        {
            t += Time.deltaTime * 0.75f;
            _gamer.transform.position = new Vector3(
                Mathf.SmoothStep(interpretTo(_from).x, interpretTo(_to).x, t),
                _gamer.transform.position.y,
                Mathf.SmoothStep(interpretTo(_from).z, interpretTo(_to).z, t)
            );
            yield return 0;
        }
        if (Vector3.Distance(_gamer.transform.position, interpretTo(_to)) < 0.25f)
        {
            if (_gamer.name == "__AI")
            {
                AICell = _to;
                checkTarget("__AI");
            }
            else
            {
                if (_gamer.name == "__player_1")
                {
                    playerCell = _to;
                    checkTarget("__player_1");
                }
            }
        }
    }

    // status text on screen
    void showTexts()
    {
        // Runs every frame, so the latest outputText assignment from any coroutine shows up on the
        // next frame.
        screenTextObject.GetComponent<TextMesh>().text = outputText;
    }

    // round is a number of turns
    void roundTurnManager()
    {
        // Odd rounds go to the first player and even rounds to the second side. Each call also
        // moves the turn marker and sets the prompt.
        int _round = round % 2;
        if (_round == 1)
        {
            playersTurn = true;
            enemysTurn = false;
            GUI_Circle.transform.localPosition = new Vector3(-0.06f, -0.1f, -0.78f);
            outputText = LanguageManager.Translate("LANG_FIRST_PLAYER_TRUN");
        }
        else
        {
            playersTurn = false;
            enemysTurn = true;
            GUI_Circle.transform.localPosition = new Vector3(-2.6f, -0.1f, -0.78f);
            if (singleMode)
            {
                outputText = LanguageManager.Translate("LANG_AI_TURN");
                // In single mode the AI turn starts straight away without a tap. The first
                // player's taps stay blocked because playersTurn is false.
                StartCoroutine(manageAITurn());
            }
            else
            {
                outputText = LanguageManager.Translate("LANG_SEC_PLAYER_TURN");
            }
        }
    }

    // only win/lose explosion
    IEnumerator gameIsFinished(string _state)
    {
        switch(_state)
        {
            case "win":
                outputText = LanguageManager.Translate("LANG_GAME_FINISHED");
                Camera.main.GetComponent<AudioSource>().enabled = false; // stop camera's audio
                playSFX(winGame);
                if (singleMode)
                {
                    winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_AWESOME");
                }
                else
                {
                    winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_FIRST_PLAYER_WON");
                }
                float t = 0;
                while (t < 1.0f)
                {
                    t += Time.deltaTime * 1;
                    // Lerping from the current x toward 0 with a growing t eases the plane in.
                    // When t reaches 1 after about a second, Lerp clamps and places it exactly at
                    // 0.
                    winPlane.transform.position = new Vector3(Mathf.Lerp(winPlane.transform.position.x, 0, t), winPlane.transform.position.y, winPlane.transform.position.z);
                    yield return 0;
                }
                // spawn fireworks
                int cnt = 0;
                // Five fireworks, 0.3 s apart, at random x in [-3, 3] and z in [-5, 5] at height
                // 3.
                while (cnt < 5)
                {
                    Instantiate(fireWorks[Random.Range(0, fireWorks.Length)],
                    new Vector3(Random.Range(-3f, 3f), 3f, Random.Range(-5f, 5f)), transform.rotation);  
                    yield return new WaitForSeconds(0.3f);
                    cnt++;
                }
                break;
            case "lose":
                outputText = LanguageManager.Translate("LANG_GAME_FINISHED");
                // A loss in single mode plays the lose sound and shows no fireworks. In two-player
                // mode it is treated as the second player's win, with the win sound and fireworks.
                if (singleMode)
                {
                    winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_BETTER_LUCK");
                    Camera.main.GetComponent<AudioSource>().enabled = false; // stop camera's audio
                    playSFX(loseGame);
                }
                else
                {
                    winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_SEC_PLAYER_WON");
                    Camera.main.GetComponent<AudioSource>().enabled = false; // stop camera's audio
                    playSFX(winGame);
                }
                float t2 = 0;
                while (t2 < 1.0f)
                {
                    t2 += Time.deltaTime * 1;
                    winPlane.transform.position = new Vector3(Mathf.Lerp(winPlane.transform.position.x, 0, t2), winPlane.transform.position.y, winPlane.transform.position.z);
                    yield return 0;
                }
                // spawn fireworks
                if (!singleMode)
                {
                    int cnt2 = 0;
                    while (cnt2 < 5)
                    {
                        Instantiate(fireWorks[Random.Range(0, fireWorks.Length)],
                        new Vector3(Random.Range(-3f, 3f), 3f, Random.Range(-5f, 5f)), transform.rotation);
                        yield return new WaitForSeconds(0.3f);
                        cnt2++;
                    }
                }
                break;
        }
    }

    // AudioSource : play
    void playSFX(AudioClip _sfx)
    {
        // Swaps the clip on this object's AudioSource and starts playback only when the source is
        // idle.
        GetComponent<AudioSource>().clip = _sfx;
        if (GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    // convert cell number to the world cell position [Vector3]
    Vector3 interpretTo(int _cellNumber)
    {
        // Maps a 1-based cell to its marker's world position; cell n reads dummyPositions[n - 1].
        // The overshoot check and the cap on star cell 96 keep the cells passed here within 1–100.
        return dummyPositions[_cellNumber - 1].transform.position;
    }
}

/*
 * Controls the non-striking runner in a cricket scene as a small state machine. setCurrentStateTo
 * picks a per-frame delegate and an animation speed for the new state, moves and orients the
 * runner where needed, then cross-fades the matching clip from
 * InGamecontroller.BatsmanAnimationClips on the child's Animation. An outside caller must call
 * RunnerUpdate each frame to run that delegate. Placement mirrors the runner for left- or
 * right-side bowlers, and while running the runner tracks the striker's z position through
 * BatsmanScript. StartRunner has to run first, because it caches the Animation components that
 * setCurrentStateTo uses.
 */
using UnityEngine;

public class Runner : MonoBehaviour
{
    public delegate void CurrentState();
    public BATSMAN_TYPE batsManType;
    public BATSMAN_STATES currentState;
    public CurrentState _currentState;
    /// <summary>
    /// Animation on the first child; every clip is added to and played on this one, not on
    /// animation_Parent.
    /// </summary>
    private Animation animation_Child;
    private Animation animation_Parent;
    public float animationShotSpeed;
    public float idleAnimationSpeed;
    public float cancelAnimationSpeed;
    public float runMoveSpeed;
    public float runAnimationspeed;
    int currentRunIndex;
    public Mesh FlipMesh;
    public Mesh NormalMesh;
    public SkinnedMeshRenderer skinnedMeshRenderer;
    public Vector3 NormalAngle;
    public Vector3 FlipAngle;
    /// <summary>
    /// Filled lazily by SharedInstance with the first Runner FindObjectOfType returns, then reused.
    /// It stays null if the scene has none.
    /// </summary>
    static Runner _instance = null;

    public static Runner SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Runner)) as Runner;
            }
            return _instance;
        }
    }

    public void StartRunner()
    {
        if (animation_Parent == null)
        {
            animation_Parent = GetComponent<Animation>();
        }
        if (animation_Child == null)
        {
            animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>();
        }
        // The -1 marks "no run yet", but spawnRunner on the next line sets the index to 2 or 3.
        currentRunIndex = -1;
        spawnRunner();
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
        {
            setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2);
        }
        else
        {
            setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
        }
        // Sets how fast the runner moves: 45 when the player is batting and 35 otherwise.
        runMoveSpeed = (InGamecontroller.SharedInstance.isPlayerBatting) ? 45 : 35;
        SharedInstance.transform.GetComponent<Collider>().enabled = true;
        SharedInstance.transform.GetComponent<CharacterController>().enabled = true;
    }

    /// <summary>
    /// Any per-state setup happens in the switch, and the shared clip playback below it uses the
    /// speed the switch chose. BatsmanAnimationClips is indexed by the state's enum value, so that
    /// array's order must follow BATSMAN_STATES.
    /// </summary>
    public void setCurrentStateTo(BATSMAN_STATES state)
    {
        currentState = state;
        switch (currentState)
        {
            case BATSMAN_STATES.RUN:
                _currentState = new CurrentState(run);
                animationShotSpeed = runAnimationspeed;

                // Only when no run has been taken yet, the runner is first placed at its starting
                // run position: 3 for a left-side bowler, 2 otherwise.
                if (currentRunIndex == -1)
                {
                    currentRunIndex = (InGamecontroller.SharedInstance.isLeftSideBowler) ? 3 : 2;
                    this.transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
                }
                // Each RUN flips the index between the two run positions on the bowler's side.
                // Left-side: 4 - 3 = 1, then 4 - 1 = 3. Right-side: 2 - 2 = 0, then 2 - 0 = 2. The
                // runner then faces the end it is heading to.
                if (InGamecontroller.SharedInstance.isLeftSideBowler)
                {
                    currentRunIndex = 4 - currentRunIndex;
                }
                else
                {
                    currentRunIndex = 2 - currentRunIndex;
                }
                this.transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
                skinnedMeshRenderer.sharedMesh = NormalMesh;
                this.transform.localScale = new Vector3(1, 1, 1);
                break;
            case BATSMAN_STATES.RUNNER_STAND:
                _currentState = new CurrentState(runnerStand);
                // For SHOW_PITCH the runner is also moved back to its start position and re-meshed
                // for the bowler's side.
                animationShotSpeed = idleAnimationSpeed;
                if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
                {
                    currentRunIndex = (InGamecontroller.SharedInstance.isLeftSideBowler) ? 3 : 2;
                    this.transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
                    setproperMesh();
                }
                // Stops every clip on the child so the stand clip cross-faded below starts from
                // rest.
                animation_Child.Stop();
                break;
            case BATSMAN_STATES.RUNNER_RUNUP:
                _currentState = new CurrentState(runUp);
                animationShotSpeed = 1.09f;
                break;
            case BATSMAN_STATES.CANCEL_RUN:
                animationShotSpeed = cancelAnimationSpeed;
                _currentState = new CurrentState(cancelRun);
                break;
            // No speed is set here, so the crease clip plays at whatever animationShotSpeed the
            // previous state left.
            case BATSMAN_STATES.CREASE_BAT:
                _currentState = new CurrentState(creaseBatAction);
                break;
            case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
                {
                    // Entering the ground always uses the unflipped mesh and scale and starts from
                    // RunnerEnterPosition, whichever side the bowler is on.
                    skinnedMeshRenderer.sharedMesh = NormalMesh;
                    this.transform.localScale = new Vector3(1, 1, 1);
                    this.transform.position = InGamecontroller.SharedInstance.RunnerEnterPosition.position;
                    this.transform.eulerAngles = InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;

                    _currentState = new CurrentState(EnterGround);
                    animationShotSpeed = 1;
                    // Clips are added to the Animation lazily under their own names on first use,
                    // so a later state change finds them already present.
                    string animationName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1].name;
                    if (animation_Child[animationName] == null)
                    {
                        animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1], animationName);
                    }
                    animation_Child[animationName].speed = 1;
                    animation_Child.CrossFadeQueued(animationName, 0.1f, QueueMode.PlayNow);

                    break;
                }
            case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
                {
                    skinnedMeshRenderer.sharedMesh = NormalMesh;
                    this.transform.localScale = new Vector3(1, 1, 1);
                    this.transform.position = InGamecontroller.SharedInstance.RunnerEnterPosition.position;
                    this.transform.eulerAngles = InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;

                    _currentState = new CurrentState(EnterGround);
                    animationShotSpeed = 1;
                    string animationName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2].name;
                    if (animation_Child[animationName] == null)
                    {
                        animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2], animationName);
                    }
                    animation_Child[animationName].speed = 1;
                    animation_Child.CrossFadeQueued(animationName, 0.1f, QueueMode.PlayNow);
                    break;
                }
        }

        // Shared playback for every state: plays the state's own clip at animationShotSpeed. For
        // the two enter-ground states this is the clip already queued in the switch, so it is
        // faded in a second time.
        string stateAnimationName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name;
        if (animation_Child[stateAnimationName] == null)
        {
            animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state], stateAnimationName);
        }
        animation_Child[stateAnimationName].speed = animationShotSpeed;
        animation_Child.CrossFade(stateAnimationName);
        // For the enter-ground states the clip is queued once more at speed 1 with PlayNow, so it
        // ends at normal speed whatever animationShotSpeed the shared block used.
        if (currentState == BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1)
        {
            stateAnimationName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1].name;
            if (animation_Child[stateAnimationName] == null)
            {
                animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1], stateAnimationName);
            }
            animation_Child[stateAnimationName].speed = 1;
            animation_Child.CrossFadeQueued(stateAnimationName, 0.1f, QueueMode.PlayNow);
        }
        else if (currentState == BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2)
        {
            stateAnimationName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2].name;
            if (animation_Child[stateAnimationName] == null)
            {
                animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2], stateAnimationName);
            }
            animation_Child[stateAnimationName].speed = 1;
            animation_Child.CrossFadeQueued(stateAnimationName, 0.1f, QueueMode.PlayNow);
        }
    }

    /// <summary>
    /// Does nothing until a state has been set, because the delegate is null before the first
    /// setCurrentStateTo.
    /// </summary>
    public void RunnerUpdate()
    {
        if (_currentState != null)
        {
            _currentState();
        }
    }

    public void spawnRunner()
    {
        currentRunIndex = (InGamecontroller.SharedInstance.isLeftSideBowler) ? 3 : 2;
        this.transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
        setproperMesh();
    }

    /// <summary>
    /// Mirrors the runner for a right-side bowler. That gives FlipMesh, a z scale of -1 and
    /// FlipAngle; a left-side bowler gets NormalMesh, unit scale and NormalAngle.
    /// </summary>
    void setproperMesh()
    {
        skinnedMeshRenderer.sharedMesh = (InGamecontroller.SharedInstance.isLeftSideBowler) ? NormalMesh : FlipMesh;
        this.transform.localScale = (InGamecontroller.SharedInstance.isLeftSideBowler) ? new Vector3(1f, 1f, 1f) : new Vector3(1f, 1f, -1f);
        this.transform.eulerAngles = (InGamecontroller.SharedInstance.isLeftSideBowler) ? NormalAngle : FlipAngle;
    }

    void runnerStand()
    {
        // While the side-selection button is shown, the runner is re-placed every frame, so a
        // change of bowler side moves it right away.
        if (InGamecontroller.SharedInstance.showSideSelectionBtn)
        {
            spawnRunner();
        }
    }

    void runUp()
    {
    }

    void run()
    {
        // Keeps x and puts y at 0, and sets z to the negated striker z. A striker at z = 5 puts
        // the runner at z = -5.
        this.transform.position = new Vector3(transform.position.x, 0.0f, -BatsmanScript.SharedInstance.transform.position.z);
    }

    void EnterGround()
    {
        // Walks forward at 7 units per second along its own facing, except while the bowler
        // selection screen is shown.
        if (GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
        {
            this.transform.Translate(7 * Vector3.forward * Time.deltaTime);
        }
    }

    void creaseBatAction()
    {
        // Same z mirroring of the striker as in run.
        this.transform.position = new Vector3(this.transform.position.x, 0.0f, -BatsmanScript.SharedInstance.transform.position.z);
    }

    void cancelRun()
    {
        // On its first frame this switches straight to RUN, which flips the target index again. A
        // left-side runner heading to 1 turns back toward 3 (4 - 1).
        setCurrentStateTo(BATSMAN_STATES.RUN);
    }
}

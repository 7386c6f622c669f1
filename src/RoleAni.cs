/*
 * Animates one NPC sprite in a lab: idle wandering within lab bounds, practice poses, and
 * run-out-and-back trips for earning and interviews. Update reads the public STATE_* fields, where
 * a value of 1 requests a trip or error. Action starts that animation and sets the field to 2,
 * after which Update returns early until the field changes again. Otherwise Update follows
 * GameLogic2.TimeGo: it freezes the animator and DOTween tweens while time is stopped, and
 * otherwise now and then starts a walk. Stop returns the NPC to idle and cancels any tween or
 * pending walk, and each movement-changing branch of Action calls it first.
 */
using DG.Tweening;
using UnityEngine;

public class RoleAni : MonoBehaviour
{
    public Transform Role;
    public int STATE_STOP = 0;
    public int STATE_EARN = 0;
    public int STATE_ERROR = 0;
    public int STATE_INTERVIEW = 0;
    /// <summary>
    /// These default wander bounds apply only when the NPC has no lab; Start replaces them with the
    /// lab's bounds.
    /// </summary>
    private float leftX = -2.3f;
    private float rightX = 1.9f;
    private float speedX = 1.0f;
    private int npcId = 0;
    private int labId = 0;
    private float posX = 0.0f;
    private float time = 0.0f;
    private float timekeeping = 0f;
    /// <summary>
    /// Trips run out to x 4.5 and return to x -2 at 2.5 units per second.
    /// </summary>
    private float earnGoX = 4.5f;
    private float earnComeX = -2f; 
    private float earnSpeedX = 2.5f;

    void Idle()
    {
        Role.GetComponent<Animator>().SetTrigger("idle");
    }

    void WalkLeft()
    {
        Role.GetComponent<Animator>().SetTrigger("walkL");
    }

    void WalkRight()
    {
        Role.GetComponent<Animator>().SetTrigger("walkR");
    }

    void Puzzle()
    {
        Role.GetComponent<Animator>().SetTrigger("puzzle");
    }

    void Practice()
    {
        Role.GetComponent<Animator>().SetTrigger("practice");
    }

    void Practice_Big()
    {
        Role.GetComponent<Animator>().SetTrigger("practice_big");
    }

    void RunLeft()
    {
        Role.GetComponent<Animator>().SetTrigger("runL");
    }
    void RunRight()
    {
        Role.GetComponent<Animator>().SetTrigger("runR");
    }

    void Error()
    {
        Role.GetComponent<Animator>().SetTrigger("error");
    }

    void Teleport(int anitype)
    {
        if (anitype == 1)
        {
            Role.GetComponent<Animator>().SetTrigger("teleport");
        }
        else 
        {
            Role.GetComponent<Animator>().SetTrigger("teleport2");
        }
    }


    public void UpdateInfo()
    {
        Role.Find("info/name").GetComponent<TextMesh>().text = GameData.Npc.Name[npcId];
    }

    public void GotoIdle()
    {
        Idle();
    }

    /// <summary>
    /// Wandering is refused while STATE_STOP is 1 or the animator's base layer is in a practice
    /// state, so a walk cannot cut off a practice pose.
    /// </summary>
    bool CanDoAction()
    {
        if (STATE_STOP == 1)
            return false;
        if (Role.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("npc_practice"))
            return false;
        if (Role.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("npc_practice_big"))
            return false;
        return true;
    }

    public void Action(int action)
    {
        if (action == 1)
        {
            if (CanDoAction()==false)
                return;

            // Random.Range with ints excludes its maximum, so this is a 1-in-99 roll per frame.
            // timekeeping is reset only when the roll hits, so once npcActionTime has passed the
            // roll repeats every frame.
            if (Random.Range(1, 100) == 1)
            {
                timekeeping = 0f;
                Stop();
                Move();
            }
        }
        else if(action == 2)//practice
        {
            // Resetting the timer puts off the next wander roll until npcActionTime has passed
            // again after the practice starts.
            timekeeping = 0f;
            Role.DOPause();
            Stop();
            Practice();
        }
        else if(action == 3)//earn
        {
            Stop();
            Earn_Go();
            // State 2 makes Update return early for the whole trip, and nothing in the trip clears
            // it.
            STATE_EARN = 2;
        }
        else if (action == 4)//error
        {
            Stop();
            Error();
            STATE_ERROR = 2;
        }
        else if (action == 5)//面试
        {
            Stop();
            Interview_Go();
            STATE_INTERVIEW = 2;

        }
        else if (action == 6)//团队技能
        {
            timekeeping = 0f;
            Stop();
            Practice_Big();
        }
    }

    void Earn_Go()
    {
        RunRight();
        // The outbound duration assumes the trip starts at GameDefine.SmallSceneX rather than at
        // the current position.
        float t = Mathf.Abs(GameDefine.SmallSceneX - earnGoX) / earnSpeedX;
        Role.DOLocalMoveX(earnGoX, t).SetEase(Ease.Linear).OnComplete(Earn_Come);
    }

    void Earn_Come()
    {
        int aniType = 2;
        // Effect type 3 is used when GameLogic.IsEarnBig is set, otherwise type 2.
        if (GameLogic.IsEarnBig)
            aniType = 3;
        Effect.PlayEffect(Role, aniType);
        RunLeft();
        // Return leg: |4.5 - (-2)| / 2.5 = 2.6 s, ending in Stop so the NPC idles at earnComeX.
        float t = Mathf.Abs(earnGoX - earnComeX) / earnSpeedX;
        Role.DOLocalMoveX(earnComeX, t).SetEase(Ease.Linear).OnComplete(Stop);
    }

    void Interview_Go()
    {
        RunRight();
        float t = Mathf.Abs(GameDefine.SmallSceneX - earnGoX) / earnSpeedX;
        Role.DOLocalMoveX(earnGoX, t).SetEase(Ease.Linear).OnComplete(Interview_Come);
    }

    void Interview_Come()
    {
        int aniType = 4;
        // Effect type 5 is used when GameLogic.InterviewSuccess is set, otherwise type 4.
        if (GameLogic.InterviewSuccess)
            aniType = 5;
        Effect.PlayEffect(Role, aniType);
        RunLeft();
        float t = Mathf.Abs(earnGoX - earnComeX) / earnSpeedX;
        Role.DOLocalMoveX(earnComeX, t).SetEase(Ease.Linear).OnComplete(Stop);
    }

    void Move()
    {
        if (CanDoAction() == false)
            return;

        float xleft = leftX;
        float xright = rightX;

        // The NPC walks across the centre. Left of 0, it picks a target between 0 and rightX and
        // walks right; otherwise it picks between leftX and 0. For example, from x -1 to a target
        // of 1.5 the walk lasts 2.5 / speedX seconds.
        if (Role.position.x < 0.0f)
        {
            xleft = 0.0f;
            WalkRight();
        }
        else
        {
            xright = 0.0f;
            WalkLeft();
        }

        posX = Random.Range(xleft, xright);
        time = Mathf.Abs(posX - Role.position.x) / speedX;

        // The tween starts 0.1 s later through Move_, so Stop can still cancel it with
        // CancelInvoke.
        Invoke("Move_",0.1f);
    }

    void Move_()
    {
        Role.DOLocalMoveX(posX, time).SetEase(Ease.Linear).OnComplete(Complete);
    }

    void Complete()
    {
        // Every completed walk ends in the puzzle animation.
        Puzzle();
    }

    void Stop()
    {
        Idle();
        // DOKill drops the tween together with its OnComplete, so an interrupted walk never
        // reaches Puzzle; a walk still waiting to start is dropped too.
        Role.DOKill();
        CancelInvoke("Move_");
    }

    // Start is called before the first frame update
    void Start()
    {
        // Role is always set to this object's own transform, replacing any assigned value. When
        // the lab id is -1 or lower, the default bounds are kept.
        Role = this.transform;
        speedX = GameDefine.NpcSpeed;
        npcId = Role.GetComponent<OptionData>().ID;
        labId = GameData.Npc.Lab[npcId];
        if (labId > -1)
        {
            leftX = GameConfig.Lab.Pos_leftX[labId];
            rightX = GameConfig.Lab.Pos_rightX[labId];                
        }
        UpdateInfo();
    }

    // Update is called once per frame
    void Update()
    {
        // Earn, interview and error are checked in that order, so an earn request wins if several
        // are set in the same frame.
        if (STATE_EARN == 2)
            return;
        if (STATE_EARN == 1)//准备派遣
        {
            Action(3);
            return;
        }

        if (STATE_INTERVIEW==2) 
            return;
        if (STATE_INTERVIEW == 1)//面试之前
        {
            Action(5);
            return;
        }


        if (STATE_ERROR==2)
            return;
        if (STATE_ERROR == 1)//出错对方
        {
            Action(4);
            return;
        }    
        

        // While time is stopped, the animator speed is 0 and tweens are paused. Both resume below
        // on every frame in which time runs.
        if (GameLogic2.TimeGo==false)
        {
            Role.GetComponent<Animator>().speed = 0f;
            Role.DOPause();
            return;
        }

        Role.DOPlay();
        Role.GetComponent<Animator>().speed = 1f;
        timekeeping += Time.deltaTime;
        if (timekeeping >= GameDefine.npcActionTime)
        {
            Action(1);
        }
    }
}

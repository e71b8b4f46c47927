/*
 * Drives an animal as a small state machine: ChangeState records the state being left and plays a
 * clip for the new one, named from a prefix plus a random number up to the configured count. In
 * attack state with a target, a land animal runs toward it each frame until it is within
 * attackDistance, then plays an attack clip; objects whose name contains "Lion" also raise
 * OnTargetAttacked on a timer. Death stops that timer, raises OnAnimalDeath, then either plays a
 * death clip or swaps in a replacement body.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public Animation animation_;

    public enum State
    {
        idle,
        walk,
        run,
        attack,
        alert,
        hit,
        death
    };

    public State currentState;
    /// <summary>
    /// Set by OnChangeState to the state being left; PlayPreviousState returns to it.
    /// </summary>
    State previousState;

    public string idlePrefix;
    public int noOfIdleAnimations;
    public string walkPrefix;
    public int noOfWalkAnimations;
    public string runPrefix;
    public int noOfRunAnimations;
    public string attackPrefix;
    public int noOfAttackAnimations;
    public string hitPrefix;
    public int noOfHitAnimations;
    public string deathPrefix;
    public int noOfDeathAnimations;

    public float walkSpeed;
    public float runSpeed;
    public float attackSpeed;
    public float attackForce;
    public float attackDistance;
    /// <summary>
    /// Length of the downward ray cast from pivotForFood in AttackLogic.
    /// </summary>
    float DetectorLength = 25;

    public Transform pivotForFood;
    public GameObject colliders;
    public bool isSeaAnimal;

    float dist;
    /// <summary>
    /// True once the attack clip has started for the current approach, so AttackTarget runs once
    /// per approach; AttackLogic also reads it to cancel the attack when the target moves away.
    /// </summary>
    bool attackOnce;
    Vector3 pos;
    float yPos;

    /// <summary>
    /// Handle of the damage coroutine, kept so leaving range or dying can stop it.
    /// </summary>
    Coroutine attackCo;

    public Transform target;
    public Transform deadReplacement;
    Transform dead;

    public bool debugLog;

    /// <summary>
    /// Raised from Death with pivotForFood, before the body is replaced or destroyed.
    /// </summary>
    public delegate void AnimalDeath(Transform pivot);
    public static event AnimalDeath OnAnimalDeath;

    public delegate void StartMove(MonoBehaviour obj);
    public static event StartMove OnStartMove;

    public delegate void PauseMove(MonoBehaviour obj);
    public static event PauseMove OnPauseMove;

    public delegate void ResumeMove(MonoBehaviour obj);
    public static event ResumeMove OnResumeMove;

    public delegate void StopMove(MonoBehaviour obj);
    public static event StopMove OnStopMove;

    public delegate void ChangeSpeed(MonoBehaviour obj, float speed);
    public static event ChangeSpeed OnChangeSpeed;

    public delegate void AttackTarget_(float amount);
    public static event AttackTarget_ OnTargetAttacked;

    void Start()
    {
        // Plays the clip for the state set in the Inspector without going through ChangeState, so
        // previousState keeps its default, idle.
        ChangeStateAnimation();
    }

    void Update()
    {
        // Sea animals never chase here; in attack state they only play the attack clip from
        // ChangeStateAnimation.
        if (target && currentState == State.attack && !isSeaAnimal)
        {
            AttackLogic();
        }
    }

    void PlayPreviousState()
    {
        ChangeState(previousState);
    }

    void OnChangeState(State st)
    {
        // Re-entering the current state still replays a clip and makes previousState equal to that
        // same state.
        previousState = currentState;
        currentState = st;
        ChangeStateAnimation();
    }

    public void ChangeState(State st)
    {
        OnChangeState(st);
    }

    public void OnSetTarget(Transform target)
    {
        this.target = target;
    }

    void AttackLogic()
    {
        dist = Vector3.Distance(transform.position, target.position);
        // Example: with attackDistance 3, a dist of 5 keeps chasing here, and a dist of 2.9 takes
        // the else branch and starts the attack.
        if (dist >= attackDistance)
        {
            // The target left range after an attack began: stop damage and re-enter attack state,
            // which plays a run clip again.
            if (attackOnce)
            {
                if (attackCo != null)
                    StopCoroutine(attackCo);

                OnChangeState(State.attack);
                attackOnce = false;
            }

            //check for terrain height.
            pos = transform.position;

            // Sorted by distance so hits[0] is the nearest surface below the pivot; its height is
            // kept in yPos.
            RaycastHit[] hits = Physics.RaycastAll(pivotForFood.position, -transform.up, DetectorLength).OrderBy(h => h.distance).ToArray();
            Debug.DrawRay(pivotForFood.position, -transform.up * DetectorLength, Color.green);
            if (hits.Length > 0)
            {
                RaycastHit hit = hits[0];
                if (hit.collider)
                {
                    yPos = hit.point.y;
                }
            }

            // A new run clip starts only after the current clip ends, so the chase loops without
            // cutting clips short.
            if (!animation_.isPlaying)
                Run();
        }
        else
        {
            // attackOnce is cleared only when the target leaves range, so this runs once per
            // approach.
            if (!attackOnce)
            {
                attackOnce = true;
                AttackTarget();
            }
        }
    }

    void ChangeStateAnimation()
    {
        if (currentState == State.idle)
        {
            Idle();
        }
        else if (currentState == State.walk)
        {
            Walk();
        }
        else if (currentState == State.run)
        {
            Run();
        }
        else if (currentState == State.attack)
        {
            if (!isSeaAnimal)
            {
                // Land animals begin the attack state by running; the attack clip plays later from
                // AttackLogic once in range.
                if (noOfRunAnimations > 1)
                {
                    int rand = Random.Range(1, noOfRunAnimations + 1);
                    DebugLog("Run () = " + (runPrefix + rand));
                    animation_.Play(runPrefix + rand);
                }
                else
                {
                    animation_.Play(runPrefix);
                }
            }
            else
            {
                AttackTarget();
            }
        }
        else if (currentState == State.alert)
        {
            Run();
        }
        else if (currentState == State.hit)
        {
            Hitted();
        }
        else if (currentState == State.death)
        {
            Death();
        }
    }

    void Idle()
    {
        DebugLog("Idle ()");
        // Every clip helper uses this naming: a count above 1 gives a numbered clip, otherwise the
        // bare prefix is played.
        if (noOfIdleAnimations > 1)
        {
            // Integer Random.Range excludes its upper bound, so a count of 3 picks 1, 2 or 3;
            // prefix "Idle" could give "Idle2".
            int rand = Random.Range(1, noOfIdleAnimations + 1);
            animation_.Play(idlePrefix + rand);
        }
        else
        {
            animation_.Play(idlePrefix);
        }
    }

    void Walk()
    {
        DebugLog("Walk ()");
        if (noOfWalkAnimations > 1)
        {
            int rand = Random.Range(1, noOfWalkAnimations + 1);
            animation_.Play(walkPrefix + rand);
        }
        else
        {
            animation_.Play(walkPrefix);
        }
    }

    void Run()
    {
        DebugLog("Run ()");
        if (noOfRunAnimations > 1)
        {
            int rand = Random.Range(1, noOfRunAnimations + 1);
            animation_.Play(runPrefix + rand);
        }
        else
        {
            animation_.Play(runPrefix);
        }
    }

    void AttackTarget()
    {
        DebugLog("AttackTarget ()");
        if (noOfAttackAnimations > 1)
        {
            int rand = Random.Range(1, noOfAttackAnimations + 1);
            animation_.Play(attackPrefix + rand);
        }
        else
        {
            animation_.Play(attackPrefix);
        }

        // Only objects whose name contains "Lion" deal periodic damage; other animals just play
        // the clip.
        if (transform.name.Contains("Lion") && !isSeaAnimal)
        {
            attackCo = StartCoroutine(AttackCoroutine());
        }
    }

    void Hitted()
    {
        DebugLog("Hitted ()");
        if (noOfHitAnimations > 1)
        {
            int rand = Random.Range(1, noOfHitAnimations + 1);
            animation_.Play(hitPrefix + rand);
        }
        else
        {
            animation_.Play(hitPrefix);
        }
    }

    /// <summary>
    /// Colliders are disabled and the damage stopped first so the dying body stops hurting while
    /// the event and clips run.
    /// </summary>
    void Death()
    {
        DebugLog("Death ()");
        colliders.SetActive(false);
        if (attackCo != null)
            StopCoroutine(attackCo);

        if (OnAnimalDeath != null)
        {
            OnAnimalDeath(pivotForFood);
        }

        // An empty deathPrefix selects the replacement body instead of a death clip.
        if (deathPrefix.Length > 0)
        {
            if (noOfDeathAnimations > 1)
            {
                int rand = Random.Range(1, noOfDeathAnimations + 1);
                animation_.Play(deathPrefix + rand);
            }
            else
            {
                animation_.Play(deathPrefix);
            }

            // The parent is removed after five seconds, giving the death clip time to play.
            Destroy(transform.parent.gameObject, 5f);
        }
        else
        {
            // The replacement is posed to match this body before it is shown; then this object is
            // hidden and its parent destroyed.
            dead = Instantiate(deadReplacement, transform.position, transform.rotation);
            CopyTransformsRecurse(transform, dead);
            dead.gameObject.SetActive(true);

            gameObject.SetActive(false);

            Destroy(transform.parent.gameObject);
        }
    }

    static void CopyTransformsRecurse(Transform src, Transform dst)
    {
        dst.position = src.position;
        dst.rotation = src.rotation;

        // Walks the replacement's hierarchy; Find with a plain name searches only direct children
        // of src, so names must match level by level, and unmatched children keep their own pose.
        foreach (Transform child in dst)
        {
            // Match the transform with the same name
            var curSrc = src.Find(child.name);
            if (curSrc)
                CopyTransformsRecurse(curSrc, child);
        }
    }

    IEnumerator AttackCoroutine()
    {
        // Runs until AttackLogic or Death stops it: first hit 2 seconds after starting, then one
        // every 4 seconds.
        while (true)
        {
            yield return new WaitForSeconds(2f);
            if (OnTargetAttacked != null)
            {
                OnTargetAttacked(attackForce);
            }
            yield return new WaitForSeconds(2f);
        }
    }

    void DebugLog(string str)
    {
        if (debugLog)
        {
            Debug.Log(str);
        }
    }
}

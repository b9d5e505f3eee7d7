/*
 * Drives one zombie each frame as a small state machine over a NavMeshAgent, Animator and
 * AudioSource. Awake gathers components and the manager, and Start sends the agent toward the
 * manager's dead-meat location and enables sight after five seconds. While the sight component
 * reports the player, Update roars once and then follows or attacks by distance; otherwise it
 * walks to or eats the dead meat. GetHit pauses attacks for one second. Death is detected through
 * the inherited isDead flag and runs once: it updates the manager's static counters and destroys
 * the object after timed invokes.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieController : vZombieCharacter 
{
    //scripts
    public ZombieManager zombieManager;
    public ZombieSight zombieSight;
    NavMeshAgent nav;
    /// <summary>
    /// First SphereCollider on this object or its children; Roar grows its radius and then disables
    /// it.
    /// </summary>
    SphereCollider radius;
    public ZombieHashIDs hashIds;
    public Speeds speeds;
    public Sounds sounds;
    //particles
    public GameObject zombieDeathParticles;
    public GameObject[] bloodParticles;
    public GameObject antidote;
    //transforms
    public Transform playerTransform;
    public Transform deadMeatTransform;
    //animators
    Animator zombieAnim;
    //others
    public GameObject target;
    public ZombieState zombieState;
    
    private AudioSource audioSource = null;
    
    public float attackDelay = 3.0f;
    public float offHitBoxesTime = 2.0f;

    public GameObject[] hitBox;
    //------------------
    //bool for behaviour
    //------------------
    public bool stayIdle = true;
    public bool roared;
    public bool roarStarted;
    public bool triggerEntered;
    /// <summary>
    /// Target radius for the roar sphere; the roar ends once the radius is within
    /// radiusMaxLimitMargin of it.
    /// </summary>
    public float radiusMaxLimit;
    public float radiusMaxLimitMargin;
    public float attackTimer;
    public float distanceTOAttack;
    public float distanceTOEatDeadMeat;
    /// <summary>
    /// True from GetHit until ReleaseHit one second later; while it is set, Update will not call
    /// Attack.
    /// </summary>
    public bool damage;
    public bool startUpdate;
    public bool invokeCalled;
    /// <summary>
    /// Set by OnTriggerEnter on a DeadMeat-tagged collider; while it is true and the player is
    /// unseen, Update eats instead of walking.
    /// </summary>
    public bool eatDeadMeat;
    /// <summary>
    /// Guards Death so it runs only once, since isDead stays true on later frames.
    /// </summary>
    public bool deathCalled;
    public bool shouldAttack;
    //void Awake 
    void Awake()
    {
        nav = GetComponent<NavMeshAgent>();
        zombieSight = GetComponent<ZombieSight>();
        radius = GetComponentInChildren<SphereCollider>();
        zombieAnim = GetComponent<Animator>();

        audioSource = GetComponent<AudioSource>();

        attackTimer = attackDelay;
        // Requires an object tagged ZombieManager; the component is searched from that object
        // upward through its parents.
        zombieManager = GameObject.FindGameObjectWithTag("ZombieManager").GetComponentInParent<ZombieManager>();
        // Kept off at spawn so the zombie first heads for the dead meat; Start re-enables it after
        // five seconds.
        zombieSight.enabled = false;
    }
    //void Start
    void Start()
    {
        zombieState = ZombieState.idle;
        playerTransform = GetComponent<ZombieSight>().player.transform;
        deadMeatTransform = zombieManager.GetDeadMeatLocation();

        nav.SetDestination(deadMeatTransform.position);

        // Update does nothing until this is set, so no behaviour runs before the references above
        // are assigned.
        startUpdate = true;
        stayIdle = false;

        Invoke("ActiveZombieSight", 5f);
    }

    void ActiveZombieSight()
    {
        zombieSight.enabled = true;
    }

    //void update
    void Update()
    {
        if(startUpdate)
        {
            if(isDead && !deathCalled)
            {
                deathCalled = true;
                Death();
            }

            // Roar runs every frame until roared is set; after that, distance picks follow or
            // attack, and attack waits while damage is set.
            if (zombieSight.playerInSight && !isDead)
            {
                if (!roared) //first time to be seen by player
                {

                    Roar();
                }
                else if (CheckIfToAttack() == false)
                {
                    FollowPlayer();
                }
                else if (!damage)
                {
                    Attack();
                }
            }
            else if (!zombieSight.playerInSight && !isDead)
            {
                if (eatDeadMeat)
                {

                    EatDeadMeat();
                }
                else
                {

                    FollowDeadMeat();
                }
            }

            if (isDead && !deathCalled)
            {
                deathCalled = true;
                Death();
            }
        }
    }
    //----------------------
    //----------------------
    // take a role of update
    //----------------------
    //----------------------
    public void PlayAttackSound()
    {
        PlaySound(sounds.attack, false);
    }

     void PlaySound(AudioClip soundClip,bool isLooped)
    {
        // The clip is switched only when a different one is playing; the same clip is left
        // running, so looped sounds requested every frame are not restarted.
        if (audioSource.isPlaying && audioSource.clip != soundClip)
        {
            audioSource.Stop();
            audioSource.clip = soundClip;
            audioSource.Play();
            audioSource.loop = isLooped;
        }

        // Starts the clip when the source is silent, for example after a one-shot sound ends; it
        // is skipped right after the switch above because Play makes isPlaying true.
        if (!audioSource.isPlaying)
        {
            audioSource.clip = soundClip;
            audioSource.Play();
            audioSource.loop = isLooped;
        }


    }
    //void Death
    void Death()
    {
        zombieState = ZombieState.dead;
        nav.speed = speeds.death;
        // Targeting its own position keeps the corpse in place during the death animation.
        nav.SetDestination(transform.position);

        //ANIMATION and PARAMETERS
        zombieAnim.SetTrigger(hashIds.death);
        zombieAnim.SetBool(hashIds.idle, false);
        zombieAnim.SetBool(hashIds.walk, false);
        zombieAnim.SetBool(hashIds.follow, false);
        zombieAnim.SetBool(hashIds.attack, false);
        zombieAnim.SetBool(hashIds.getHit, false);

        //Antidote
        SpawnAntidote();

        // Stopping first makes PlaySound take its silent-source branch, so the death clip starts
        // from the beginning.
        audioSource.Stop();
        PlaySound(sounds.death, false);

        // These static counters are shared by all zombies; deathCalled ensures each zombie adjusts
        // them only once.
        ZombieManager.deathCounter++;
        ZombieManager.activeEnemiesCount--;
        
        // Particles appear at 0.9 s, before the object and its children are destroyed at 1.3 s.
        Invoke("ActiveDeathParticle", 0.9f);
        //delete zombie
        Invoke("DestroyZombie", 1.3f);
    }

    void SpawnAntidote()
    {
        int antiChoice = Random.Range(0, 2);
        antiChoice = 0;

        if (antiChoice == 0)
        {
            Instantiate(antidote, transform.position, transform.rotation);
        }
    }

    void ActiveDeathParticle()
    {
        zombieDeathParticles.SetActive(true);
    }
    //void DestroyZombie
    void DestroyZombie()
    {
        Destroy(this.gameObject);
    }
    //----------------------
    //----------------------
    // boolean methods
    //----------------------
    //----------------------
    //bool CheckIfToAttack
    bool CheckIfToAttack()
    {
        if (Vector3.Distance(transform.position, playerTransform.position) < distanceTOAttack)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //bool CheckIfToEatDeadMeat
    bool CheckIfToEatDeadMeat()
    {
        if (Mathf.Abs(transform.position.magnitude - deadMeatTransform.position.magnitude) < distanceTOEatDeadMeat)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //void ToggleIdle
    void ToggleIdle()
    {
        stayIdle = !stayIdle;
    }

    //StayIdle
    void StayIdle()
    {
        zombieState = ZombieState.idle;
        nav.speed = speeds.idle;
        PlaySound(sounds.idle, true);
    }
    //----------------------
    //----------------------
    // behaviours
    //----------------------
    //----------------------
    //FollowDeadMeat
    void FollowDeadMeat()
    {
        nav.SetDestination(deadMeatTransform.position);
        target = deadMeatTransform.gameObject;
        nav.speed = speeds.walk;
        zombieState = ZombieState.walk;

        zombieAnim.SetBool(hashIds.idle, false);
        zombieAnim.SetBool(hashIds.walk, true);

        PlaySound(sounds.walk, true);
    }

    //EatDeaTMeat
    void EatDeadMeat()
    {
        zombieState = ZombieState.eat;

        // Uses the zombie's own height so LookAt turns it only about the vertical axis.
        Vector3 deadAtTargetEyeHight = new Vector3(deadMeatTransform.position.x, transform.position.y, deadMeatTransform.position.z);
        transform.LookAt(deadAtTargetEyeHight);

        nav.speed = speeds.eat;

        zombieAnim.SetBool(hashIds.eat, true);

        PlaySound(sounds.eat, true);
    }
    //void Attack
    void Attack()
    {
        zombieState = ZombieState.attack;
        nav.speed = speeds.attack;
        // Halts path following; FollowPlayer calls Resume, so movement restarts once the player
        // leaves attack range.
        nav.Stop();

        Vector3 playerAtTargetEyeHight = new Vector3(zombieSight.player.transform.position.x, transform.position.y, zombieSight.player.transform.position.z);
        transform.LookAt(playerAtTargetEyeHight);

        zombieAnim.SetBool(hashIds.attack, true);
        zombieAnim.SetBool(hashIds.follow, false);

        int attackID = 0;
        zombieAnim.SetInteger(hashIds.attack_ID, attackID);
    }

    public void OnHitBox()
    {
        for (int i = 0; i < hitBox.Length; i++)
        {
            hitBox[i].SetActive(true);
        }
    }

    public void OffHitBox()
    {
        for (int i = 0; i < hitBox.Length; i++)
        {
            hitBox[i].SetActive(false);
        }
    }

    //void Follow
    void FollowPlayer()
    { 
        zombieState = ZombieState.follow;

        // Needed because Attack stopped the agent; without it the zombie would stay put after
        // leaving attack range.
        nav.Resume();
        nav.SetDestination(zombieSight.player.transform.position);
        target = zombieSight.player.transform.gameObject;
        nav.speed = speeds.follow;

        zombieAnim.SetBool(hashIds.follow, true);
        zombieAnim.SetBool(hashIds.attack, false);
        zombieAnim.SetBool(hashIds.getHit, false);

        PlaySound(sounds.follow, true);
    }

    //void Roar
    void Roar()
    {
        zombieState = ZombieState.shout;

        transform.LookAt(zombieSight.player.transform);
        nav.speed = speeds.shout;

        // The animation and shout sound start only on the first roar frame, while the radius below
        // keeps growing every frame.
        if (!roarStarted)
        {
            zombieAnim.SetBool(hashIds.shout, true);
            PlaySound(sounds.shout, false);

            roarStarted = true;

        }

        // This is checked before the Lerp, so roared becomes true on the frame after the radius
        // crosses the threshold; for example, limit 10 and margin 0.5 give a threshold of 9.5.
        if (radius.radius >= (radiusMaxLimit - radiusMaxLimitMargin))
        {
            roared = true;
            radius.enabled = false;
        }
        // Each frame the radius closes 2·deltaTime of the remaining gap; for example, radius 1
        // toward 10 at deltaTime 0.02 gives 1 + 0.04·9 = 1.36.
        radius.radius = Mathf.Lerp(radius.radius, radiusMaxLimit, 2f * Time.deltaTime);
    }
    //void OnTriggerEnter
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy") && !triggerEntered)
        {
            // Forces the sighted branch in Update even when the sight component has not seen the
            // player.
            zombieSight.playerInSight = true;
           
        }

        if (other.CompareTag("DeadMeat"))
        {
            eatDeadMeat = true;
            zombieAnim.SetBool(hashIds.eat, true);
        }
    }

    public void GetHit(Vector3 damagePosition)
    {
        nav.speed = speeds.getHit;
        zombieState = ZombieState.getHit;

        damage = true;

        zombieAnim.SetBool(hashIds.follow, false);
        zombieAnim.SetBool(hashIds.attack, false);
        zombieAnim.SetBool(hashIds.getHit, true);

        // Integer Random.Range excludes its upper bound, so the index is 0 to Length-1; an empty
        // array throws on the next line.
        int bloodID = Random.Range(0, bloodParticles.Length);
        // Parented to the zombie, so the blood moves and is destroyed with it.
        Instantiate(bloodParticles[bloodID], damagePosition, Quaternion.identity, transform);

        PlaySound(sounds.getHit, false);
        // After one second ReleaseHit clears damage, which lets Update call Attack again.
        Invoke("ReleaseHit", 1);
    }

    void ReleaseHit()
    {
        damage = false;
        zombieAnim.SetBool(hashIds.getHit, false);

        PlaySound(sounds.getHit, false);
    }
}

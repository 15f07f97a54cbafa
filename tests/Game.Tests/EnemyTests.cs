/*
 * Drives enemy components and other moving level objects through simulated frames, checking
 * chasing, hearing, attacking, blocking, dying and battle-score counting. Each test builds its
 * enemy from RobotPrefab or SpiderInLevel, attaches attack triggers with Fist and a damage part
 * with Head, then advances time with EngineHost.StepSeconds and reads destinations, animator
 * flags, health and state. LevelRig supplies the player, inventory and cut scene that the enemies
 * act on. RobotInLevel runs the test's wire callback while the robot is still inactive, so every
 * override is in place before the component first runs.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class EnemyTests : GameTest
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets a fresh LevelRig.
        /// </summary>
        readonly LevelRig level;

        public EnemyTests()
        {
            level = new LevelRig();
        }

        // The robot prefab as Spawn_Controller instantiates it: off until the story switches it on.
        static Buratino_Controller RobotPrefab()
        {
            GameObject go = new GameObject("Robot_Kid");
            // Deactivating the object first means the components added below do not start running
            // until a test switches the object on.
            go.SetActive(false);
            go.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
            Buratino_Controller bot = go.AddComponent<Buratino_Controller>();
            bot.anim = go.AddComponent<Animator>();
            // There are three attack states; the attack asserts accept any one of them being set
            // on the animator.
            bot.AttackAnim_state = new[] { "Attack_1", "Attack_2", "Attack_3" };
            // Blank gets the names of the fields to fill. A ':n' suffix is used where the field is
            // an array that is later read by index.
            Blank(bot, "Tors_Root", "LookRaycas_TR", "Snow", "TorsMarker", "Tors_ForTarget", "Tors_Root_Vert", "Neck_Root",
                "LightGlitch", "BloodDecal:3", "Hand_AttackTrigger", "Effect_GO:0");
            bot.Snow.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            // Snow gets a renderer and material and then starts hidden.
            bot.Snow.SetActive(false);
            bot.NPC_SoundController = Make<NPC_Sound_Controller>("Voice", s => Blank(s, "Sound_GO", "Cry", "CryClip:3", "MashineLoop",
                "DetectAlert", "DetectAlertClip:5"), go.transform);
            Enemy_Ragdoll ragdoll = bot.EnemyRagdoll = go.AddComponent<Enemy_Ragdoll>();
            Blank(ragdoll, "MainCapsuleCollider", "Bone:1", "Off_GO:0", "AddMesh:0", "ChangeTagGO:0", "BoxColliders:0",
                "CapsuleColliders:0", "SphereColliders:0");
            // The bone's rigidbody starts kinematic. The death tests check that it turns
            // non-kinematic, which marks the ragdoll as released.
            ragdoll.Bone[0].AddComponent<Rigidbody>().isKinematic = true;
            SkinnedMeshRenderer skin = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
            skin.material = new Material(Shader.Find("Standard"));
            skin.transform.SetParent(go.transform, false);
            // The ragdoll's SkinMesh list holds just the body's transform.
            ragdoll.SkinMesh = new[] { skin.transform };
            return bot;
        }

        // A helper spider as a level holds it, 8 m from the player, with its ragdoll.
        Spider_Enemy SpiderInLevel(System.Action<Spider_Enemy> wire = null)
        {
            return Make<Spider_Enemy>("Spider_Helper", s =>
            {
                s.transform.position = new Vector3(8f, 0f, 0f);
                s.navAgent = s.gameObject.AddComponent<NavMeshAgent>();
                s.Anim = s.gameObject.AddComponent<Animator>();
                Blank(s, "Naklon_Bone", "LookRaycas_TR", "Head_Look", "Wheel_Sphere", "KomarMotor", "HelperAlert", "HelperAlertClip:5",
                    "HelperHandAttack", "ChangeTagGO:0", "KomarExplode", "SkinMeshDamaged");
                s.EnemyRagdoll = s.gameObject.AddComponent<Enemy_Ragdoll>();
                Blank(s.EnemyRagdoll, "MainCapsuleCollider", "Bone:1", "SkinMesh:0", "Off_GO:0", "AddMesh:0", "ChangeTagGO:0",
                    "BoxColliders:0", "CapsuleColliders:0", "SphereColliders:0");
                s.EnemyRagdoll.Bone[0].AddComponent<Rigidbody>().isKinematic = true;
                // This back-reference ties the ragdoll to its spider, the way a robot's ragdoll is
                // held through EnemyRagdoll.
                s.EnemyRagdoll.SpiderEnemy = s;
                // The wire callback runs last, so it can override anything set above, such as
                // Life.
                wire?.Invoke(s);
            });
        }

        // A robot standing in the level, switched on, a few seconds after the player is in.
        Buratino_Controller RobotInLevel(Vector3 position, System.Action<Buratino_Controller> wire = null)
        {
            Buratino_Controller bot = RobotPrefab();
            bot.transform.position = position;
            level.Player.PlayerPoseControl = true;
            if (wire != null)
            {
                wire(bot);
            }
            // The object is activated only after wiring. The one second that follows lets the
            // robot run its first frames before the test asserts.
            bot.gameObject.SetActive(true);
            EngineHost.StepSeconds(1f);
            return bot;
        }

        [Fact]
        public void StoryEventSpawnsTheRobotsScaledByDifficulty()
        {
            level.CutScene.DifID = 2;
            Spawn_Controller spawner = level.CutScene.SpawnController = Make<Spawn_Controller>("Spawn", s =>
            {
                s.CutScene_ContComp = level.CutScene;
                s.BotPrefab = RobotPrefab().gameObject;
                Blank(s, "Spawn_Point:3", "Spawn_Point_Simple:0");
                // Only index 2 of BotPrefab_Uni holds the prefab; indexes 0 and 1 stay null.
                s.BotPrefab_Uni = new[] { null, null, s.BotPrefab };
                // Spawn point 2 gets a distinct position so the third robot's placement can be
                // checked.
                s.Spawn_Point[2].position = new Vector3(5f, 0f, 9f);
            });
            Blank(level.CutScene, "Elements_Act:14");
            // Element 12 is the only element given an Animator.
            level.CutScene.Elements_Act[12].AddComponent<Animator>();

            level.CutScene.Cascade_BlueBotRoomDone_Spawn_Robots();
            EngineHost.StepSeconds(0.2f);

            // Three robots spawn. At DifID 2 the third has 650 life and the first 5, and all of
            // them spawn inactive.
            Assert.Equal(3, spawner.Bot_List.Length);
            Buratino_Controller third = spawner.Bot_List[2].GetComponent<Buratino_Controller>();
            Assert.Equal(650f, third.Life, 3);
            Assert.Equal(5f, spawner.Bot_List[0].GetComponent<Buratino_Controller>().Life);
            Assert.Equal(new Vector3(5f, 0f, 9f), third.transform.position);
            Assert.All(spawner.Bot_List, b => Assert.False(b.activeSelf));

            // The fight's next event lets a robot out: it knows the player and goes for him.
            third.gameObject.SetActive(true);
            EngineHost.StepSeconds(1f);
            // Once the robot is switched on, its agent's destination becomes Vector3.zero.
            Assert.Equal(Vector3.zero, third.GetComponent<NavMeshAgent>().destination);
            NoExceptions();
        }

        [Fact]
        public void RobotHearsALoudPlayerAndGoesToHim()
        {
            // A robot that has not seen the player, as the story's BotHearReady leaves it.
            Buratino_Controller bot = RobotInLevel(new Vector3(0f, 0f, 12f), b => b.BotHearReady());

            level.Player.High_Sound = true;
            level.Player.High_Sound_Pose = level.Player.transform.position;
            EngineHost.StepSeconds(0.2f);

            // The destination is the sound position copied from the player's transform. High_Sound
            // is cleared, so a single noise is handled only once.
            Assert.Equal(new Vector3(0f, 0.2f, 0f), bot.GetComponent<NavMeshAgent>().destination);
            Assert.False(level.Player.High_Sound);
            NoExceptions();
        }

        // The attack triggers as an enemy prefab holds them: the hands that open the fist for the length of a
        // swing, and the fist that hurts the player it touches.
        static Damage_From_NPC Fist(Component enemy, out SphereCollider reach)
        {
            // The "as" casts leave one back-reference null: a robot's fist has no SpiderEnemy, and
            // a spider's has no BuratinoController.
            Damage_From_NPC fist = Make<Damage_From_NPC>("Fist", f =>
            {
                f.BuratinoController = enemy as Buratino_Controller;
                f.SpiderEnemy = enemy as Spider_Enemy;
            }, enemy.transform);
            SphereCollider sphere = reach = fist.gameObject.AddComponent<SphereCollider>();
            sphere.isTrigger = true;
            // The caller gets the hands, not the fist. The hands are marked MainComponent and
            // point at the fist's trigger sphere, which also comes back through reach.
            return Make<Damage_From_NPC>("Hands", h => { h.MainComponent = true; h.TriggerGO = sphere; }, enemy.transform);
        }

        static NPC_Damage Head(Component enemy)
        {
            return Make<NPC_Damage>("Head", h =>
            {
                h.BuratinoController = enemy as Buratino_Controller;
                h.SpiderEnemy = enemy as Spider_Enemy;
                h.Damage_Level = 1f;
                h.Category = 1;
            }, enemy.transform);
        }

        // The swing's clip event opens the fist, and the fist touches the player.
        void Swing(Damage_From_NPC hands, SphereCollider reach)
        {
            // The trigger is opened before the contact, in the same order as a swing clip.
            hands.EnableAttackTrigger(0);
            EngineHost.Enter(reach, level.Player.controller);
        }

        // The player's shot: the gun's raycast hands the hit to the part it struck, with the gun's power.
        static void Shoot(NPC_Damage part, float power)
        {
            // The power is set before Damage_Func runs, so the hit uses it.
            part.Damage_Level_FromGun = power;
            part.Damage_Func();
        }

        [Fact]
        public void RobotChasesHitsThePlayerAndDiesAtZeroLife()
        {
            // Starting the score at 3 makes one kill show up as 2.
            level.CutScene.Battle_Score = 3;
            Damage_From_NPC hands = null;
            SphereCollider reach = null;
            NPC_Damage head = null;
            Buratino_Controller bot = RobotInLevel(new Vector3(0f, 0f, 12f), b =>
            {
                b.CanLost = false;
                b.Attack_Alwaise = true;
                hands = Fist(b, out reach);
                head = Head(b);
            });
            Assert.Equal(Vector3.zero, bot.GetComponent<NavMeshAgent>().destination);

            // The agent arrives: the robot stands by the player and swings.
            bot.transform.position = new Vector3(0f, 0f, 1f);
            EngineHost.StepSeconds(0.5f);
            Assert.Contains(bot.AttackAnim_state, a => bot.anim.GetBool(a));
            Swing(hands, reach);
            // An unblocked hit takes health from 100 to 95, so one hit costs 5.
            Assert.Equal(95f, level.Inventory.Heal);

            // Shooting with 10 more than the remaining life overshoots; Life is expected to stop
            // at 0, not go negative.
            Shoot(head, bot.Life + 10f);
            EngineHost.Step();

            Assert.Equal(0f, bot.Life);
            Assert.Equal(1, bot.DeadState);
            Assert.False(bot.enabled);
            // A non-kinematic bone means the ragdoll has taken over the body.
            Assert.False(bot.EnemyRagdoll.Bone[0].GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(2, level.CutScene.Battle_Score);
            NoExceptions();
        }

        // A robot placed without the snow blind object (it is optional) sees the player: the screen glitches.
        [Fact]
        public void RobotWithoutASnowBlindStillSpotsThePlayer()
        {
            RobotInLevel(new Vector3(0f, 0f, 12f), b =>
            {
                b.CanLost = false;
                // Snow is cleared in the wire callback, before activation, so the robot starts
                // without it.
                b.Snow = null;
            });

            Assert.True(level.Player.Glitch_Effect_Part.isPlaying);
            NoExceptions();
        }

        [Fact]
        public void BlockingTakesTwoPercentOfARobotsHit()
        {
            Damage_From_NPC hands = null;
            SphereCollider reach = null;
            RobotInLevel(new Vector3(0f, 0f, 1f), b => hands = Fist(b, out reach));
            // The block is read from the hands animator's ToolBlock flag.
            level.Player.HandsAnimator.SetBool("ToolBlock", true);

            Swing(hands, reach);

            // Worked: an unblocked hit costs 5 (see the chase test), and 2 % of 5 is 0.1, so 100 −
            // 0.1 = 99.9, compared to 3 decimals.
            Assert.Equal(99.9f, level.Inventory.Heal, 3);
            NoExceptions();
        }

        [Fact]
        public void SpiderAlertedByTheStoryChasesHitsThePlayerAndDies()
        {
            level.CutScene.Battle_Score = 3;
            // Life 40 is below the shot of 50 below, so one shot kills.
            Spider_Enemy spider = SpiderInLevel(s => s.Life = 40f);
            Damage_From_NPC hands = Fist(spider, out SphereCollider reach);
            NPC_Damage head = Head(spider);

            spider.FastLookUs(level.Player.PlayerCamera_TR, level.Player);
            EngineHost.StepSeconds(0.4f);
            // After the alert the spider heads for the camera's position.
            Assert.Equal(level.Player.PlayerCamera_TR.position, spider.navAgent.destination);

            // The spider is moved to 0.2 units from the origin so that it attacks.
            spider.transform.position = new Vector3(0.2f, 0f, 0f);
            EngineHost.StepSeconds(0.4f);
            Assert.True(spider.Anim.GetBool("Robot_Helper_Attack"));
            Swing(hands, reach);
            Assert.Equal(95f, level.Inventory.Heal);

            Shoot(head, 50f);
            // 1.2 seconds lets the death finish before the asserts.
            EngineHost.StepSeconds(1.2f);

            Assert.Equal(1, spider.DeadState);
            Assert.Equal(2, level.CutScene.Battle_Score);
            Assert.False(spider.enabled);
            Assert.False(spider.EnemyRagdoll.Bone[0].GetComponent<Rigidbody>().isKinematic);
            NoExceptions();
        }

        // An enemy already dead is killed again (one blast meets a spider through two of its colliders; a robot in
        // its special death gets a second death call): each still counts once in the battle score.
        [Fact]
        public void AnEnemyKilledTwiceLowersTheBattleScoreOnce()
        {
            // Two enemies, each counted once, take the score from 3 to 1 even though each is
            // killed twice.
            level.CutScene.Battle_Score = 3;
            Blank(level.CutScene, "Sound:14", "Music:10", "TriggerFinalDead");
            // The final-death trigger gets a collider that is switched off.
            level.CutScene.TriggerFinalDead.AddComponent<BoxCollider>().enabled = false;
            Spider_Enemy spider = SpiderInLevel();
            Buratino_Controller bot = RobotInLevel(new Vector3(0f, 0f, 12f), b =>
            {
                // Dead_Var 1 makes Dead_ForCut use Hard_Target and Effect_GO_Unical, so those are
                // filled, and elements 4 and 5 get AudioSources.
                b.Dead_Var = 1;
                Blank(b, "Hard_Target", "Effect_GO_Unical:6");
                b.Effect_GO_Unical[4].AddComponent<AudioSource>();
                b.Effect_GO_Unical[5].AddComponent<AudioSource>();
            });

            spider.Damage_From_Explode(1f, 7f);
            // The second blast in the same frame stands for the same explosion reaching a second
            // collider.
            spider.Damage_From_Explode(1f, 7f);
            bot.Dead_ForCut();
            EngineHost.StepSeconds(1.5f);
            // Time passes between the two death calls, so the second call comes after the first
            // death has run.
            bot.Dead_ForCut();
            EngineHost.StepSeconds(1.5f);

            Assert.Equal(1, level.CutScene.Battle_Score);
            NoExceptions();
        }

        [Fact]
        public void FarRobotWalksTheCheapWayAndComesBackNear()
        {
            Buratino_Controller bot = RobotInLevel(new Vector3(0f, 0f, 60f), b =>
            {
                // With Dist 40, a robot 60 units away is outside range, and the asserts expect the
                // full controller to be switched off.
                Simple_AI walker = b.gameObject.AddComponent<Simple_AI>();
                walker.BuratinoController = b;
                walker.Dist = 40f;
            });
            EngineHost.StepSeconds(3f);

            Assert.False(bot.enabled);
            Vector3 goal = bot.GetComponent<NavMeshAgent>().destination;
            // The cheap wander goal stays within 10 units of the robot's start at z = 60.
            Assert.InRange(goal.x, -10f, 10f);
            Assert.InRange(goal.z, 50f, 70f);

            // With the player at z = 40 the gap is 20, which is inside Dist, so the full
            // controller is expected back on.
            level.Player.transform.position = new Vector3(0f, 0f, 40f);
            EngineHost.StepSeconds(3f);
            Assert.True(bot.enabled);
            NoExceptions();
        }

        [Fact]
        public void KolobokFleesWithin15UnitsAndWandersBeyond()
        {
            Kolobok kolobok = Make<Kolobok>("Kolobok", k =>
            {
                // 10 units from the player is within the 15-unit flee radius.
                k.transform.position = new Vector3(0f, 0f, 10f);
                k.GO_TR = k.transform;
                k.myRigidbody = k.gameObject.AddComponent<Rigidbody>();
                Blank(k, "ParticleSnowTR", "ParticleSnow", "Marker", "LightEffect", "ShadowAndTrail");
            });
            EngineHost.StepSeconds(1.5f);

            Assert.True(kolobok.Fallow_FromPlayer);
            // Positive z velocity with zero x velocity means it is moving straight away from the
            // player at the origin.
            Assert.True(kolobok.myRigidbody.velocity.z > 0f);
            Assert.Equal(0f, kolobok.myRigidbody.velocity.x, 3);

            // At z = 30, 30 units away, it is past 15 and switches from fleeing to a random
            // target.
            kolobok.transform.position = new Vector3(0f, 0f, 30f);
            EngineHost.StepSeconds(0.6f);
            Assert.False(kolobok.Fallow_FromPlayer);
            Assert.True(kolobok.RandomTarget);
            NoExceptions();
        }

        [Fact]
        public void FriendDroneWaitsForALaggingPlayer()
        {
            Dron_Friend drone = Make<Dron_Friend>("Dron_Friend", d =>
            {
                d.CutScene_ContComp = level.CutScene;
                d.Trans = d.transform;
                d.RB = d.gameObject.AddComponent<Rigidbody>();
                d.RB.isKinematic = true;
                d.transform.position = new Vector3(0f, 2f, 5f);
                Blank(d, "Target:2");
                d.Target[0].position = new Vector3(0f, 2f, 40f);
                // Both waypoints are unparented, so moving the drone later does not drag them
                // along.
                d.Target[0].SetParent(null, true);
                d.Target[1].SetParent(null, true);
                d.Target_Fin = d.Target[0];
            });
            // Switched on by the level's event; it flies tail first, facing away from its waypoint.
            drone.On_Func();
            EngineHost.StepSeconds(3f);
            // A dot product below −0.5 means the drone's forward is within 60° of −z; an angle of
            // 60° gives a cosine of 0.5.
            Assert.True(Vector3.Dot(drone.transform.forward, Vector3.forward) < -0.5f);

            // The player lags 30 units behind: it turns to him and slows to a stop.
            drone.transform.position = new Vector3(0f, 2f, 30f);
            EngineHost.StepSeconds(4f);
            // Its speed has almost stopped, and a dot above 0.5 means it now faces within 60° of
            // +z.
            Assert.True(drone.Speed_PlayerWait < 0.1f);
            Assert.True(Vector3.Dot(drone.transform.forward, Vector3.forward) > 0.5f);

            // With the player at z = 25, the gap to the drone at z = 30 is 5, and the speed is
            // expected back above 0.8.
            level.Player.transform.position = new Vector3(0f, 0f, 25f);
            EngineHost.StepSeconds(2f);
            Assert.True(drone.Speed_PlayerWait > 0.8f);

            drone.transform.position = drone.Target[0].position;
            EngineHost.StepSeconds(0.3f);
            // Reaching Target[0] moves Target_Fin on to the next waypoint.
            Assert.Same(drone.Target[1], drone.Target_Fin);
            NoExceptions();
        }

        [Fact]
        public void BabkaTriggerSetsTheAttackOnWhenBothAreIn()
        {
            Buratino_Controller babka = RobotInLevel(new Vector3(0f, 0f, 1.5f), b => b.Attack_Alwaise = true);
            NPC_Connector body = Make<NPC_Connector>("Babka_Body", c => c.BuratinoController = babka, babka.transform);
            Transform camera = level.Player.PlayerCamera_TR;
            // Before it enters the zone, the camera gets the name PlayerCamera and a
            // PlayerCameraRigid_Collision pointing at the player.
            camera.gameObject.name = "PlayerCamera";
            camera.gameObject.AddComponent<PlayerCameraRigid_Collision>().Player_Controller = level.Player;
            Trigger_BabkaAttack trigger = Make<Trigger_BabkaAttack>("Trigger_BabkaAttack");
            BoxCollider zone = trigger.gameObject.AddComponent<BoxCollider>();
            zone.isTrigger = true;

            EngineHost.Enter(zone, camera.gameObject.AddComponent<SphereCollider>());
            // The zone is entered twice, by the camera and by the grandmother's body; the test
            // name ties the attack to both being inside.
            EngineHost.Enter(zone, body.gameObject.AddComponent<CapsuleCollider>());
            EngineHost.StepSeconds(0.5f);

            Assert.True(babka.Hard_Target_Mode);
            // Hard targeting locks onto the player's transform with an attack distance of 1.4.
            Assert.Same(level.Player.transform, babka.Hard_Target);
            Assert.Equal(1.4f, babka.Distance_Attack);
            Assert.Contains(babka.AttackAnim_state, a => babka.anim.GetBool(a));
            NoExceptions();
        }
    }
}

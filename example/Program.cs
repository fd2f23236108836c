// Hosts each script of the jobs in turn, as the engine would, and prints a line a step: what it gave
// and what came back, read from the objects.
using System.Linq;
using UnityEngine;
using static Setup;

// Because a destroyed Object compares equal to null through the overloaded ==, this reports
// "destroyed" for both a destroyed object and a null reference.
static string State(Object o) => o == null ? "destroyed" : "present";
static void Say(Component script, string line) => System.Console.WriteLine($"{script.GetType().Name}: {line}");

// Runs a timer script on 1 s frames and prints the scene index after exactly seconds frames and
// again after one more, so the output shows on which frame the load happens.
void Timer<T>(int seconds) where T : MonoBehaviour, new()
{
    // With a deltaTime of 1 the frame count equals the elapsed seconds: Timer<splahser>(5) runs 5
    // s and then a sixth.
    Begin(1);
    var timer = Make<T>("timer");
    Frames(timer, seconds);
    var before = Scene();
    Frames(timer, 1);
    Say(timer, $"{seconds} frames of 1 s -> scene {before}; one more -> scene {Scene()}");
}
Timer<splahser>(5);

Begin(0.02f);
var menu = Menu();
// The first frame calls Start before Update, so anything Start sets up is in place before the
// click below.
Frames(menu, 1);
Say(menu, $"1 frame, no click -> scene {Scene()}");
// Invoke calls each listener at once, so the scene read on the next line needs no further frame.
menu.playbutton.onClick.Invoke();
Say(menu, $"click playbutton -> scene {Scene()}");

Timer<launcher>(77);
Timer<tolvl2>(20);
Timer<tolvl3>(15);
Timer<tolvl4>(20);

Begin(0.5f);
var player = LevelPlayer();
// Only the horizontal axis is set, and this first frame runs both Start and Update, so the printed
// particle and object states reflect both.
Input.SetAxis("Horizontal", 1);
Frames(player, 1);
Say(player, $"Horizontal 1, 1 frame of 0.5 s -> position {player.transform.position}; Start: ps playing {player.ps.isPlaying}, gameshield, gamespear active {player.gameshield.activeSelf}, {player.gamespear.activeSelf}");
// ResetInputAxes also forgets the previous frame's keys, so Space and B count as newly down in the
// next frame.
Input.ResetInputAxes();
Input.SetKey(KeyCode.Space, true);
Input.SetKey(KeyCode.B, true);
Frames(player, 1);
Say(player, $"Space and B held, 1 frame of 0.5 s -> position {player.transform.position}, ps playing {player.ps.isPlaying}");
// In the next frame Space and B report key-up, while LeftControl is newly down only in the first
// of the two frames and merely held in the second, so the copy count shows whether spawning
// follows the press or the hold.
Input.SetKey(KeyCode.Space, false);
Input.SetKey(KeyCode.B, false);
Input.SetKey(KeyCode.LeftControl, true);
Frames(player, 2);
// Instantiate names each copy after the original plus "(Clone)", and FindObjectsOfType lists only
// live components, in creation order.
var copies = Object.FindObjectsOfType<Rigidbody>().Where(r => r.name == "rigidB(Clone)").ToList();
Say(player, $"B released, LeftControl held 2 frames -> ps playing {player.ps.isPlaying}, {copies.Count} copies of rigidB at {copies[0].position}, velocity {copies[0].velocity}");
// A trigger contact passes a Collider added to the new object; the frame after it lets Update act
// on whatever the contact changed.
Contact(player, "OnTriggerEnter", new GameObject("sphere_c"));
Frames(player, 1);
Say(player, $"sphere_c trigger, no shield -> honeybar {player.honeybar}, txt {player.txt.text}");
// These contacts use the very objects held in the fields, so a destroyed one shows as "destroyed"
// through State.
Contact(player, "OnCollisionEnter", player.enemy);
Contact(player, "OnCollisionEnter", player.shield);
Contact(player, "OnCollisionEnter", player.spear);
Say(player, $"contacts enemy, shield, spear -> {State(player.enemy)}, {State(player.shield)}, {State(player.spear)}; gameshield, gamespear active {player.gameshield.activeSelf}, {player.gamespear.activeSelf}; shieldactive {player.shieldactive}");
// Repeats the first pickup after the shield contact, so honeybar can be compared with the value
// printed above.
Contact(player, "OnTriggerEnter", new GameObject("sphere_c"));
Say(player, $"sphere_c trigger with shield -> honeybar {player.honeybar}");
Contact(player, "OnCollisionEnter", new GameObject("endone"));
Say(player, $"contact endone -> scene {Scene()}");

Begin(0.5f);
var player2D = Controller2D();
foreach (var key in new[] { KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.UpArrow })
{
    // Resetting before each key leaves only one arrow held and newly down in its frame; the
    // position accumulates because the same object moves each time.
    Input.ResetInputAxes();
    Input.SetKey(key, true);
    Frames(player2D, 1);
    Say(player2D, $"{key}, 1 frame of 0.5 s -> position {player2D.transform.position}");
}
// The wall is contacted before and after the shield to show whether the shield contact changes the
// wall's outcome.
Contact(player2D, "OnCollisionEnter2D", player2D.wall);
Say(player2D, $"contact wall before shield -> wall {State(player2D.wall)}");
Contact(player2D, "OnCollisionEnter2D", player2D.shield);
Contact(player2D, "OnCollisionEnter2D", player2D.wall);
Say(player2D, $"contact shield, then wall -> shield {State(player2D.shield)}, wall {State(player2D.wall)}");

var attacker = Attacker(true);
Frames(attacker, 1);
// played is read between the two frames, so the second frame's effect on it is not printed; a null
// tuple prints as empty.
var played = attacker.GetComponent<Animator>().played;
Frames(attacker, 1);
Say(attacker, $"1 frame -> Animator played (state, layer, time) {played}; next frame, script enabled {attacker.enabled}");
// Exceptions from a script surface unwrapped through Call, so reaching the next line shows the
// frame ran without an Animator.
Frames(Attacker(false), 1);
Say(attacker, "no Animator, 1 frame -> nothing happens");

Begin(0.02f);
var level = LevelController();
var animator = level.GetComponent<Animator>();
Frames(level, 1);
Say(level, $"1 frame -> hp {level.hp.text} red {level.hp.color == Color.red}, eh {level.eh.text}");
// Frames runs only the scripts on the given object, so running healthy leaves level untouched;
// health is set before that object's first frame and its Start.
var healthy = LevelController();
healthy.health = 11;
Frames(healthy, 1);
Say(healthy, $"health 11, 1 frame -> hp {healthy.hp.text} red {healthy.hp.color == Color.red}");
Input.SetKey(KeyCode.E, true);
Input.SetKey(KeyCode.F, true);
// Neither E nor F was held in the previous frame, so both are newly down here.
Frames(level, 1);
Say(level, $"E and F pressed -> shieldactive {animator.GetBool("shieldactive")}, shieldapply {level.shieldapply}, spearactive {animator.GetBool("spearactive")}");
Input.SetKey(KeyCode.E, false);
// E reports key-up in this frame, while F is held but no longer newly down.
Frames(level, 1);
Say(level, $"E released, F still held -> shieldactive {animator.GetBool("shieldactive")}, shieldapply {level.shieldapply}, spearactive {animator.GetBool("spearactive")}");
// No exit message is sent, so whatever contact state this hit leaves stays in place for the frame
// with E held below.
Contact(level, "OnCollisionEnter", level.wall);
Frames(level, 1);
Say(level, $"contact wall, no E -> wall {State(level.wall)}");
Input.SetKey(KeyCode.E, true);
Frames(level, 1);
Say(level, $"contact wall, E held -> wall {State(level.wall)}");
Contact(level, "OnCollisionEnter", level.honey);
Contact(level, "OnCollisionEnter", level.shield);
// Each bat hits twice, once through a Collision and once through a Collider, so both handlers are
// exercised.
foreach (var bat in new[] { "bat1", "bat2", "bat3", "bat4", "bat5" })
{
    Contact(level, "OnCollisionEnter", new GameObject(bat));
    Contact(level, "OnTriggerEnter", new GameObject(bat));
}
Say(level, $"contacts newH, shield, then bat1..bat5 by contact and by trigger -> honey {State(level.honey)}, shield {State(level.shield)}, health {level.health}");
// One object is reused for all 26 hits; OnParticleCollision receives the GameObject itself.
var weapon = new GameObject("Particle System6");
for (int i = 0; i < 25; i++) Contact(level, "OnParticleCollision", weapon);
// E is still held from the earlier SetKey, so these frames run with E held but not newly down.
Frames(level, 1);
Say(level, $"25 hits from Particle System6, E held -> defelectionweapon active {level.defelectionweapon.activeSelf}, mamitohealth {level.mamitohealth}, mamito {State(level.mamito)}");
Contact(level, "OnParticleCollision", weapon);
Frames(level, 1);
Say(level, $"one more -> mamito {State(level.mamito)}, defelectionweapon {State(level.defelectionweapon)}, eh {level.eh.text}");
// Clearing input also clears the previous frame's keys, so E does not report key-up in the
// following frame.
Input.ResetInputAxes();
Frames(level, 1);
Contact(level, "OnParticleCollision", new GameObject("Particle System"));
Say(level, $"hit from Particle System, no E -> health {level.health}");
Contact(level, "OnParticleCollision", new GameObject("Particle System2"));
Say(level, $"hit from Particle System2 -> health {level.health}");

Begin(0.5f);
var walker = Walker();
var legs = walker.GetComponent<Animator>();
foreach (var axis in new[] { "Vertical", "Horizontal" })
{
    // Each axis is set alone to 1 for one 0.5 s frame, with the other cleared.
    Input.ResetInputAxes();
    Input.SetAxis(axis, 1);
    Frames(walker, 1);
    Say(walker, $"{axis} 1, 1 frame -> position {walker.transform.position}, Animator enabled {legs.enabled}");
}
Input.ResetInputAxes();
Input.SetKey(KeyCode.Space, true);
Frames(walker, 1);
Say(walker, $"no axis, Space held, 1 frame of 0.5 s -> position {walker.transform.position}, Animator enabled {legs.enabled}");
// The scene is not reset between contacts, so each print shows the index left by the latest load.
foreach (var end in new[] { "shield", "endcy1", "endcy2" })
{
    Contact(walker, "OnCollisionEnter", new GameObject(end));
    Say(walker, $"contact {end} -> scene {Scene()}");
}

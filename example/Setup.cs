/*
 * Builds the objects each job needs and drives them: Begin resets the scene index, input and frame
 * length, the builders create named GameObjects and assign them to a script's fields, and Frames
 * and Contact then run frames and send contact messages to that one object. Begin clears neither
 * the list of objects made so far nor the record of started scripts, so objects from earlier jobs
 * stay findable and a script instance gets Start only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the scripts: makes the objects that a script's fields and contacts
/// name, attaches the script, runs frames and delivers contacts.
/// </summary>
public static class Setup
{
    // Starts a job in the first scene, with no input and frames of the given length.
    public static void Begin(float deltaTime)
    {
        // Loading index 0 gives every job a known starting scene to compare later loads against.
        SceneManager.LoadScene(0);
        // This clears held keys and the previous frame's keys too, so a key set afterwards is
        // newly down in the next frame.
        Input.ResetInputAxes();
        Time.deltaTime = deltaTime;
    }

    public static int Scene() => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Component.name forwards to its GameObject, so Make&lt;Text&gt;("hp") yields a Text whose
    /// name is "hp".
    /// </summary>
    public static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static void Frames(Component script, int count)
    {
        // Frame.Run gets only this script's GameObject, so scripts on other objects do not run;
        // each pass also ends the input frame.
        for (int i = 0; i < count; i++) Frame.Run(script.gameObject);
    }

    // Delivers a contact with other as the engine does for the message (OnCollisionEnter, OnTriggerEnter, ...).
    public static void Contact(Component script, string message, GameObject other)
    {
        // The argument depends on the message: a trigger gets other's Collider, reusing one or
        // adding one; a 2D collision gets a Collision2D; a particle hit gets other itself; any
        // other name, such as OnCollisionEnter or OnCollisionExit, gets a Collision. Methods
        // without parameters receive nothing.
        script.gameObject.SendMessage(message, message switch
        {
            "OnTriggerEnter" => other.GetComponent<Collider>() ?? other.AddComponent<Collider>(),
            "OnCollisionEnter2D" => new Collision2D(other),
            "OnParticleCollision" => other,
            _ => new Collision(other),
        });
    }

    public static mnu Menu()
    {
        var menu = Make<mnu>("menu");
        menu.playbutton = Make<Button>("playbutton");
        return menu;
    }

    public static NewBehaviourScript LevelPlayer()
    {
        // The Rigidbody sits on the player's own object, and the player field is the script's own
        // GameObject.
        var player = Make<NewBehaviourScript>("player");
        player.gameObject.AddComponent<Rigidbody>();
        player.player = player.gameObject;
        player.ps = Make<ParticleSystem>("ps");
        // Bare objects named for their fields, so contacts can match them by reference or by name.
        player.enemy = new GameObject("enemy");
        player.shield = new GameObject("shield");
        player.spear = new GameObject("spear");
        player.gameshield = new GameObject("gameshield");
        player.gamespear = new GameObject("gamespear");
        // rigidB lives on its own object, so its copies are named "rigidB(Clone)".
        player.rigidB = Make<Rigidbody>("rigidB");
        player.txt = Make<Text>("txt");
        return player;
    }

    public static NewBehaviourScript1 Controller2D()
    {
        var player = Make<NewBehaviourScript1>("player");
        player.gameObject.AddComponent<Rigidbody2D>();
        player.shield = new GameObject("shield");
        player.wall = new GameObject("wall");
        return player;
    }

    public static attacjer Attacker(bool withAnimator)
    {
        var attacker = Make<attacjer>("attacker");
        // Without this Animator, GetComponent<Animator> on the object returns null.
        if (withAnimator) attacker.gameObject.AddComponent<Animator>();
        return attacker;
    }

    public static gameplay LevelController()
    {
        // The object is named "player" and carries an Animator whose bools the tests read.
        var level = Make<gameplay>("player");
        level.gameObject.AddComponent<Animator>();
        level.hp = Make<Text>("hp");
        level.eh = Make<Text>("eh");
        level.honey = new GameObject("newH");
        level.shield = new GameObject("shield");
        level.wall = new GameObject("wall");
        level.mamito = new GameObject("mamito");
        level.defelectionweapon = new GameObject("defelectionweapon");
        return level;
    }

    public static walk Walker()
    {
        var walker = Make<walk>("walker");
        walker.gameObject.AddComponent<Rigidbody>();
        walker.gameObject.AddComponent<Animator>();
        return walker;
    }
}

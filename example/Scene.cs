// Does the engine's part: builds the scene, then plays a frame for each line of input.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Build must run before Frame, which reads the static ghost and door that Build sets; a later
/// Build replaces them.
/// </summary>
public class Scene {
    public static GhostMode ghost;
    public static doorscr door;
    public static GameObject player;
    /// <summary>
    /// The last hover state, so enter and exit fire only on a change.
    /// </summary>
    static bool hovering;

    public static void Build (string tag) {
	var defaultCam = new GameObject("Main Camera");
	defaultCam.transform.position = new Vector3(0, 2, 0);
	defaultCam.AddComponent<Camera>().active = true;
	player = new GameObject("Player");
	var ghostObject = new GameObject("Ghost");
	ghostObject.AddComponent<Camera>();
	ghost = ghostObject.AddComponent<GhostMode>();
	ghost.defaultCam = defaultCam;
	ghost.playerObject = player;
	ghost.accelerationRatio = 3;
	var usable = new GameObject("Usable") { tag = tag };
	usable.transform.position = new Vector3(0, 0, -5);
	usable.AddComponent<Animation>();
	door = usable.AddComponent<doorscr>();
	door.player = player.transform;
	door.useIcon = new Texture { name = "UseIcon" };
	// Reset because Build can run again over the same static state.
	hovering = false;
	door.Start();
    }

    // The line's words: the keys held in this frame, hover and click.
    public static void Frame (string line) {
	var words = line.Split();
	// Words naming no key, such as jump, are ignored; SetKeys keeps last frame's keys so presses
	// and releases can be told apart.
	Input.SetKeys(Enum.GetValues<KeyCode>().Where(key => words.Contains(key.ToString())).ToArray());
	ghost.Update();
	door.Update();
	// Hover in two frames in a row calls OnMouseEnter once; the first frame without it calls
	// OnMouseExit.
	if (words.Contains("hover") != hovering) {
	    hovering = !hovering;
	    if (hovering) door.OnMouseEnter(); else door.OnMouseExit();
	}
	if (words.Contains("click")) door.OnMouseDown();
	door.OnGUI();
	Console.WriteLine($"ghost {ghost.transform.position} flySpeed {ghost.flySpeed} camera {(ghost.GetComponent<Camera>().active ? "ghost" : "default")}"
	    + $" player {player.transform.position} inRange {door.inRange} isOpen {door.isOpen}");
    }

    public static void Main (string[] args) {
	Build(args.Length > 0 ? args[0] : "Door");
	// An empty line still plays a frame with no keys held.
	for (string line; (line = Console.ReadLine()) != null;) Frame(line);
    }
}

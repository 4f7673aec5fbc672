/*
 * xUnit tests that drive Scene one frame at a time and check the ghost's flight, its speed keys,
 * the camera switch, the teleport of the player, the door's range, the hover icon and the click
 * clips for each tag. Scene and the stub's Input are static, so xUnit's fresh Jobs instance for
 * each test rebuilds the scene, points the console at a new buffer and clears the keys before any
 * frame runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the tests share the console and the stand-in's Input.
public class Jobs {
    StringWriter output = new StringWriter();

    public Jobs() {
	Console.SetOut(output);
	Input.SetKeys();
	// Two calls empty both the held and the previous key sets, so a key left down by an earlier
	// test counts neither as held nor as just released.
	Input.SetKeys();
	Scene.Build("Door");
    }

    static Vector3 Ghost => Scene.ghost.transform.position;
    static void Near() { Scene.player.transform.position = new Vector3(0, 0, -2); }

    string Shown(string line) {
	// Emptied first, so only this frame's printing is returned.
	output.GetStringBuilder().Clear();
	Scene.Frame(line);
	return output.ToString();
    }

    [Fact]
    public void StartPlaysAFrameForEachLine() {
	Console.SetIn(new StringReader("F4\nW jump\nW LeftShift\nM\n"));
	Scene.Main(new string[0]);
	// F4 puts the ghost at the default camera's (0, 2, 0); W at 0.5 and then W with shift at 1.5
	// reach z -2; M moves the player there, about 3.6 from the door at (0, 0, -5).
	Assert.EndsWith("ghost (0, 2, -2) flySpeed 0.5 camera ghost player (0, 2, -2) inRange True isOpen False\n", output.ToString());
    }

    [Fact]
    public void FlyMovesAgainstTheDefaultCameraAxes() {
	Scene.Frame("W D E");
	// W, D and E give -0.5 on z, -0.5 on x and +0.25 on y; the next frame's opposite keys cancel
	// each of them.
	Assert.Equal(new Vector3(-0.5f, 0.25f, -0.5f), Ghost);
	Scene.Frame("S A Q");
	Assert.Equal(new Vector3(0, 0, 0), Ghost);
	Scene.Frame("E Q");
	Assert.Equal(new Vector3(0, 0.25f, 0), Ghost);
    }

    [Fact]
    public void ShiftAndCtrlScaleFlySpeedWhileHeld() {
	Scene.Frame("LeftShift");
	Scene.Frame("LeftShift");
	// Shift held for two frames still gives 0.5 times 3, not 4.5, so the ratio does not compound.
	Assert.Equal(1.5f, Scene.ghost.flySpeed);
	Scene.Frame("LeftControl");
	Assert.Equal(0.25f, Scene.ghost.flySpeed);
	Scene.Frame("");
	Assert.Equal(0.5f, Scene.ghost.flySpeed);
    }

    [Fact]
    public void F4SwitchesToTheGhostCameraAndBack() {
	var ghostCam = Scene.ghost.GetComponent<Camera>();
	var defaultCam = Scene.ghost.defaultCam.GetComponent<Camera>();
	Scene.Frame("F4");
	Assert.Equal(new Vector3(0, 2, 0), Ghost);
	Assert.True(ghostCam.active && !defaultCam.active);
	// Releasing F4 here makes the next frame a fresh press.
	Scene.Frame("");
	Scene.Frame("F4");
	Assert.True(defaultCam.active && !ghostCam.active);
    }

    [Fact]
    public void MBringsThePlayerToTheGhost() {
	Scene.Frame("W");
	Scene.Frame("M");
	Assert.Equal(new Vector3(0, 0, -0.5f), Scene.player.transform.position);
    }

    [Fact]
    public void InRangeOnlyNearerThanDistance() {
	Near();
	Scene.Frame("");
	// Distance 3 from the door is in range and distance 4 is not.
	Assert.True(Scene.door.inRange);
	Scene.player.transform.position = new Vector3(0, 0, -1);
	Scene.Frame("");
	Assert.False(Scene.door.inRange);
    }

    [Fact]
    public void UseIconDrawnOnlyInRangeWhileHovered() {
	Assert.DoesNotContain("DrawTexture", Shown("hover"));
	Near();
	// 384 and 284 are half of the stub's 800 by 600 screen less half the 32-pixel icon.
	Assert.Contains("x = 384, y = 284, width = 32, height = 32 } UseIcon", Shown("hover"));
	Assert.DoesNotContain("DrawTexture", Shown(""));
	Scene.door.useIcon = null;
	Assert.StartsWith("Error: Assign a Texture in the inspector.\nghost", Shown("hover"));
    }

    [Fact]
    public void StartFindsTheShaders() {
	Assert.Equal("Diffuse", Scene.door.shader1.name);
	Assert.Equal("Outlined-Silhouette", Scene.door.shader2.name);
    }

    [Fact]
    public void ClickPlaysTheTagsClipsInRangeOnly() {
	foreach (var tag in new[] { "Door", "BTDrawer", "MBBigDrawer" }) {
	    Scene.Build(tag);
	    Near();
	    Assert.Matches($"^Animation.Play {tag}Open\n.* isOpen True\n$", Shown("click"));
	    Assert.Matches($"^Animation.Play {tag}Close\n.* isOpen False\n$", Shown("click"));
	}
	Scene.Build("Chair");
	Near();
	// A tag without clips, or a player 5 away, leaves isOpen as it was.
	Assert.Matches("^ghost .* isOpen False\n$", Shown("click"));
	Scene.Build("Door");
	Scene.door.isOpen = true;
	Assert.Matches("^ghost .* isOpen True\n$", Shown("click"));
    }
}

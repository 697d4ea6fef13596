using System;
using UnityEngine;

// Plays the engine's part: builds the screens and one level as a loaded scene would hold them,
// then plays the level through, running frames and delivering the clicks and contacts that Unity
// would deliver. What it prints comes from the scripts.
Level level = new Level (new GameObject ("Scene"));
Rigidbody2D body = level.parrot.GetComponent<Rigidbody2D> ();
Collision2D landing = new Collision2D (level.parrot.gameObject);

void Frames (int count)
{
	for (int i = 0; i < count; i++)
		Frame.Run (0.125f);
}

void Print (string step)
{
	Vector3 dial = level.timer.Indicator.transform.up;
	Console.WriteLine ($"== {step}\n   screen: {level.Shown ()}; parrot: {(body.isKinematic ? "kinematic" : "dynamic")}, push ({body.totalForce.x}, {body.totalForce.y}), {(level.parrot.EyesNew.activeSelf ? "new" : "old")} eyes, x {level.parrot.transform.localPosition.x}; timer dial {Mathf.Atan2 (-dial.x, dial.y) * Mathf.Rad2Deg:0;-0;0} degrees");
}

Print ("Scene loaded");
level.screens.ShowMenu ();
Frames (1);
Print ("Menu clicked");
level.screens.ShowGame ();
Frames (1);
Print ("Game clicked");
level.playButton.ButtonPressed ();
Frames (24);
Print ("Play pressed, 3 seconds on");
level.umbrella.gameObject.SendMessage ("OnCollisionEnter2D", landing);
Frames (26);
Print ("Landed on the umbrella");
level.changer.gameObject.SendMessage ("OnCollisionEnter2D", landing);
Frames (1);
Print ("Passed the parrot changer");
level.gearOne.Rotate ();
level.belt.gameObject.SendMessage ("OnCollisionEnter2D", landing);
for (int i = 0; i < 5; i++) {
	Frames (1);
	level.belt.gameObject.SendMessage ("OnCollisionStay2D", landing);
}
level.belt.gameObject.SendMessage ("OnCollisionExit2D", landing);
Print ("Rode the belt while GearOne turns");
level.goal.gameObject.SendMessage ("OnTriggerEnter2D", level.parrot.GetComponent<Collider2D> ());
Frames (16);
Print ("Entered the goal, 2 seconds on");

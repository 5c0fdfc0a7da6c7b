/*
 * Lays the innings scene, then adds the unused parts under one "Parts" object, each with only the
 * fields it reads set. The anchors, edges and viewport are kept in static fields, because Place
 * reads them both at the end of Build and again from the Turn button. Each button gets a Click
 * component, whose OnClick Commands.Tap finds by reflection and runs. Build finishes by setting
 * Commands.Extra to a closure over the objects it made, so every State call reads their current
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The parts scene: the innings scene, left in its main menu, with the parts of src/ that the
/// innings does not use, wired as their fields need: the inventory, the screen layout and the
/// small parts (out, scoring zone, coins, dpi, distance text, pause, finger trail, ball path).
/// Buttons start them; the lines Commands.Extra adds show what they did.
/// </summary>
public static class PartsScene
{
	/// <summary>
	/// Nine anchors, one per ScreenPosition value, and four edge groups in the order left, right,
	/// top, bottom.
	/// </summary>
	static GameObject[] anchors = new GameObject[9], edges = new GameObject[4];
	static UIViewport view;

	public static void Build(int seed)
	{
		Scene.Lay(seed);
		Transform ui = Scene.Obj("Parts", Vector3.zero).transform;

		// Inventory: a database, a batter with a point per slot, equipment and storage slots.
		InvDatabase db = Scene.Obj("ItemDatabase", Vector3.zero, ui).AddComponent<InvDatabase>();
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Bracers, InvBaseItem.Slot.Boots };
		string[] names = { "Bat", "Spikes", "Gloves", "Trainers" };
		for (int i = 0; i < 4; i++)
		{
			// The index table picks the slots Weapon, Boots, Bracers, Boots for Bat, Spikes,
			// Gloves, Trainers, so two items share Boots; the ids come out as 10, 20, 30, 40.
			db.items.Add(new InvBaseItem { id16 = 10 * (i + 1), name = names[i], slot = slots[new[] { 0, 2, 1, 2 }[i]], minItemLevel = 1, maxItemLevel = 10, attachment = Scene.Prefab(names[i] + "Model") });
		}
		GameObject batter = Scene.Obj("Batter", new Vector3(-3, 0, 5));
		InvEquipment equipment = batter.AddComponent<InvEquipment>();
		string[] points = { "Hand", "Wrists", "Feet" };
		for (int i = 0; i < 3; i++)
		{
			// Attachment point, equipment slot and slot button are made in step for each of the
			// three slots.
			Scene.Obj(points[i], batter.transform.position, batter.transform).AddComponent<InvAttachmentPoint>().slot = slots[i];
			UIEquipmentSlot slot = Slot<UIEquipmentSlot>(slots[i] + "Slot", ui);
			slot.equipment = equipment;
			slot.slot = slots[i];
		}
		// 10 and 20 are the Bat and the Spikes; none of the four database items has id 99.
		batter.AddComponent<EquipItems>().itemIDs = new int[] { 10, 99, 20 };
		Scene.Button("RandomItem", ui).AddComponent<EquipRandomItem>().equipment = equipment;
		UIItemStorage bag = Scene.Obj("Bag", Vector3.zero, ui).AddComponent<UIItemStorage>();
		bag.maxItemCount = 2;
		// Storage slot 0 of the two starts with the Trainers, the item whose id16 is 40.
		bag.Replace(0, new InvGameItem(40, db.items[3]));
		for (int i = 0; i < 2; i++)
		{
			UIStorageSlot slot = Slot<UIStorageSlot>("Bag" + i, ui);
			slot.storage = bag;
			slot.slot = i;
		}

		// Screen layout: nine anchors, two widths, a viewport between two markers, four edge groups.
		for (int i = 0; i < 9; i++)
		{
			// Each anchor is named after the enum value for its index, so Place's cast of the same
			// index puts it at its own position.
			anchors[i] = Scene.Obj(((ScreenPosition)i).ToString(), Vector3.zero, ui);
		}
		Scene.Box("Banner", new Vector3(0, 8, 0), new Vector3(2, 0.5f, 0.01f), ui, null, false).AddComponent<XScaleModifayer>().XMaxSize = 50;
		XScaleModifayer badge = Scene.Box("Badge", new Vector3(0, 6, 0), new Vector3(0.3f, 0.3f, 0.01f), ui, null, false).AddComponent<XScaleModifayer>();
		badge.scaleDownOnly = true;
		view = Scene.Obj("ViewportCamera", Vector3.zero, ui).AddComponent<UIViewport>();
		view.camera.orthographic = true;
		view.sourceCamera = Camera.main;
		view.topLeft = Scene.Obj("ViewTopLeft", Vector3.zero, ui).transform;
		view.bottomRight = Scene.Obj("ViewBottomRight", Vector3.zero, ui).transform;
		string[] sides = { "LeftBar", "RightBar", "TopBar", "BottomBar" };
		for (int i = 0; i < 4; i++)
		{
			// Starting points (-2,4), (-1,2), (0,0) and (1,-2); Place moves them afterwards.
			edges[i] = Scene.Obj(sides[i], new Vector3(i - 2, 4 - 2 * i, 0), ui);
		}
		Wire("Turn", ui, delegate
		{
			// Swapping width and height stands in for turning the device, and Place then lays
			// everything out again for the new size.
			Screen.SetResolution(Screen.height, Screen.width, true);
			Place();
		});

		// The ball the two launch buttons send: it drops a dot every half unit and shows its distance.
		GameObject ball = Scene.Prefab("TestBall");
		// TargetScript's collision check looks for this tag.
		ball.tag = "ball";
		ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		ball.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		ball.AddComponent<BoxCollider>();
		// With no gravity the velocity set in Launch carries the ball in a straight line.
		ball.AddComponent<Rigidbody>().useGravity = false;
		ball.AddComponent<Ball_Movement>().beforehitpitch = false;
		ball.AddComponent<Ball_Prediction>().game = Scene.Prefab("Dot");
		GameObject meters = Scene.Obj("Meters", Vector3.zero, ball.transform);
		meters.AddComponent<TextMesh>();
		meters.AddComponent<MeshRenderer>();
		meters.AddComponent<ForMeters>();
		GameObject zone = Scene.Box("ScoreZone", new Vector3(6, 0, 20), new Vector3(3, 3, 0.5f), ui);
		// Extra reports this material's name, so a switch to the "green" material shows up in the
		// state.
		zone.renderer.sharedMaterial.name = "grey";
		zone.AddComponent<AddScore>().green = new Material { name = "green", color = Color.green };
		Wire("Drive", ui, () => Launch(ball, new Vector3(6, 0, 30)));
		GameObject outText = Scene.Obj("OutText", Vector3.zero, ui);
		outText.AddComponent<GUIText>().text = "Out!";
		outText.guiText.enabled = false;
		Scene.Box("Stumps", new Vector3(10, 0, 20), new Vector3(0.6f, 2, 0.3f), ui).AddComponent<Out>().isout = outText.guiText;
		Wire("Bowl", ui, () => Launch(ball, new Vector3(10, 0, 30)));

		GameObject counter = Scene.Obj("CoinCounter", Vector3.zero, ui);
		counter.AddComponent<GUITexture>();
		counter.AddComponent<GUIText>();
		Coins coins = counter.AddComponent<Coins>();
		Wire("AddCoins", ui, () => coins.PleaseUpdate(5, true));
		Wire("SpendCoins", ui, () => coins.PleaseUpdate(10, false));
		GameObject dpi = Scene.Obj("Dpi", Vector3.zero, ui);
		dpi.AddComponent<GUIText>();
		dpi.AddComponent<DPI>();
		CricketGUI cricket = Scene.Obj("CricketGUI", Vector3.zero, ui).AddComponent<CricketGUI>();
		cricket.runsshow = Scene.Prefab("RunsShow");
		Scene.Obj("ShowRuns", Vector3.zero, ui);
		Wire("Pause", ui, cricket.doPause);
		// Loading ends before the first Place, the order a level script keeps.
		Engine.EndLoad();
		Place();

		// GameObject.Find gives null when no object has that name, so Build fails here if the laid
		// scene has no FingerTrail.
		Transform trail = GameObject.Find("FingerTrail").transform;
		Commands.Extra = delegate
		{
			InvGameItem held = UIItemSlot.draggedItem;
			Rect r = view.camera.rect, inset = counter.guiTexture.pixelInset;
			Vector2 count = counter.guiText.pixelOffset;
			// Each attachment point is shown with the name of its first child, or "-" when it has
			// none; dots are counted by the "(Clone)" name that Instantiate gives them.
			return "inventory: " + string.Join(", ", batter.GetComponentsInChildren<InvAttachmentPoint>().Select(p => p.name + " " + (p.transform.childCount > 0 ? p.transform.GetChild(0).name : "-")))
				+ "; pointer holds " + (held != null ? held.name : "nothing") + (batter.GetComponent<EquipItems>() ? "" : "; EquipItems removed")
				+ "\nanchors: " + string.Join(" ", anchors.Select(a => a.name + " " + Px(a.transform)))
				+ string.Format("\nlayout: {0}x{1}, widths Banner {2} Badge {3}, viewport rect {4:0.00},{5:0.00} {6:0.00}x{7:0.00}, edges ", Screen.width, Screen.height, Share("Banner"), Share("Badge"), r.x, r.y, r.width, r.height)
				+ string.Join(" ", edges.Select(e => e.name + " " + Px(e.transform)))
				+ string.Format("\nparts: ScoreZone {0}, coin icon {1:0},{2:0} {3:0}px, count at {4:0},{5:0}, trail at {6}, dots {7}", zone.renderer.sharedMaterial.name, inset.x, inset.y, inset.width, count.x, count.y, Px(trail), Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "Dot(Clone)"));
		};
	}

	/// <summary>What a level script does after load and on a new resolution: anchors, markers, edges.</summary>
	static void Place()
	{
		for (int i = 0; i < 9; i++)
		{
			// Each anchor sits 40 pixels in from its side of the screen.
			anchors[i].ScreenPlacement((ScreenPosition)i, new Vector2(40, 40));
		}
		view.topLeft.ScreenPlacement(ScreenPosition.UpperLeft, new Vector2(100, 200));
		view.bottomRight.ScreenPlacement(ScreenPosition.Middle);
		// One edge per side, in the same order as the sides array.
		GUIManager.Instance.SetLayerAlignment(new[] { edges[0] }, new[] { edges[1] }, new[] { edges[2] }, new[] { edges[3] });
	}

	static T Slot<T>(string name, Transform parent) where T : UIItemSlot
	{
		GameObject button = Scene.Button(name, parent);
		T slot = button.AddComponent<T>();
		// The label sits on the slot's own button object.
		slot.label = button.AddComponent<UILabel>();
		return slot;
	}

	static void Wire(string name, Transform parent, EventDelegate.Callback callback)
	{
		// When Commands.Tap names this button, its default branch finds Click.OnClick by
		// reflection and runs the callback.
		EventDelegate.Add(Scene.Button(name, parent).AddComponent<Click>().onClick, callback);
	}

	/// <summary>A ball from the given point straight down the lane toward the batsman's end.</summary>
	static void Launch(GameObject ball, Vector3 from)
	{
		GameObject b = (GameObject)Object.Instantiate(ball, from, Quaternion.identity);
		// At -15 units a second along z, a ball launched from z 30 moves toward hitstart, and
		// WaitForBall measures its distance along that axis.
		b.rigidbody.velocity = new Vector3(0, 0, -15);
		// Making it the current ball lets the ball command wait for it and lets CurrentBall see
		// it.
		GameController.Instance.batController.setCurrentBall(b);
	}

	static string Px(Transform t)
	{
		// Screen pixels, measured from the bottom-left corner.
		Vector3 p = Camera.main.WorldToScreenPoint(t.position);
		return Mathf.RoundToInt(p.x) + "," + Mathf.RoundToInt(p.y);
	}

	static string Share(string name)
	{
		// For example, a width of 480 pixels on a screen 1920 wide gives "25%".
		return Mathf.RoundToInt(100 * PreviewScreenUtil.getObjectBounds(GameObject.Find(name)).width / Screen.width) + "%";
	}
}

/// <summary>What NGUI's UIButton does here: a click runs the callbacks wired to it.</summary>
public class Click : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>
	/// Reached through Commands.Tap's reflection on OnClick.
	/// </summary>
	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

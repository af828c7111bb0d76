// The console host: does the engine's part for the garage scene. It builds the scene's objects,
// runs Awake, Start and Update, and turns each typed line into a button press.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
namespace mivilix
{
	public static class Garage
	{
		/// <summary>
		/// Builds the garage scene as its Unity scene holds it, then runs Awake and Start.
		/// </summary>
		public static Dictionary<string, GameObject> Build()
		{
			Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
			GameObject Add(string name, bool active = true) => scene[name] = new GameObject(name, active);
			GUIManager gui = Add("GUIManager").AddComponent<GUIManager>();
			gui.lblCoins = new Text();
			gui.labelCash = new Text();
			gui.labelLvl = new Text();
			gui.CarGarage = Add("CarGarage");
			gui.PromptNocoins = Add("PromptNocoins", active: false);
			gui.PromptAccept = Add("PromptAccept", active: false);
			gui.LoadingPanel = Add("LoadingPanel", active: false);
			CarSelection selection = Add("CarSelection").AddComponent<CarSelection>();
			for (int i = 0; i < 10; i++)
			{
				selection.carsGameObjects.Add(Add("Car" + i, active: i == 0));
			}
			selection.sprSpeed = new Image();
			selection.sprHandling = new Image();
			selection.sprBrake = new Image();
			selection.lblPrice = new Text();
			selection.lblName = new Text();
			selection.lockedPanel = Add("LockedPanel");
			selection.buttonSelect = Add("ButtonSelect");
			selection.sGUI = gui;
			Add("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();
			Add("UnityAdsManager").AddComponent<UnityAdsExit>();
			Send(scene, "Awake");
			Send(scene, "Start");
			return scene;
		}

		/// <summary>
		/// One typed line: an Inspector box ticked or unticked, or a button's handler with its
		/// argument, a scene object where one has that name; then one frame.
		/// </summary>
		public static void Play(Dictionary<string, GameObject> scene, string line)
		{
			GUIManager gui = scene["GUIManager"].GetComponent<GUIManager>();
			string[] words = line.Split(' ', 2);
			if (line == "setPlayerPrefs")
			{
				gui.setPlayerPrefs = !gui.setPlayerPrefs;
			}
			else if (line == "clearPlayerPrefs")
			{
				gui.clearPlayerPrefs = !gui.clearPlayerPrefs;
			}
			else
			{
				Send(scene, words[0], words.Length < 2 ? null : scene.TryGetValue(words[1], out GameObject target) ? target : words[1]);
			}
			Send(scene, "Update");
		}

		// As the engine does, an exception that a script throws is written out and the game goes on.
		private static void Send(Dictionary<string, GameObject> scene, string methodName, object value = null)
		{
			foreach (GameObject gameObject in scene.Values)
			{
				try
				{
					gameObject.SendMessage(methodName, value);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.GetType().Name + ": " + e.Message);
				}
			}
		}

		private static void Main()
		{
			bool quit = false;
			Application.quitting += () => quit = true;
			Dictionary<string, GameObject> scene = Build();
			GUIManager gui = scene["GUIManager"].GetComponent<GUIManager>();
			CarSelection selection = scene["CarSelection"].GetComponent<CarSelection>();
			// The first pass plays no line: the frame after Start.
			string line = "";
			while (!quit && line != null)
			{
				Play(scene, line.Trim());
				Console.WriteLine($"coins {gui.lblCoins.text} | cash {gui.labelCash.text} | {gui.labelLvl.text} | {selection.lblName.text} {selection.lblPrice.text} | speed {selection.sprSpeed.fillAmount} handling {selection.sprHandling.fillAmount} brake {selection.sprBrake.fillAmount}");
				Console.WriteLine("shown: " + string.Join(" ", scene.Values.Where(o => o.activeSelf).Select(o => o.name)));
				line = quit ? null : Console.ReadLine();
			}
		}
	}
}

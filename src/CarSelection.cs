/*
 * Runs a car-picking screen whose car data, unlock flags, cash and current choice are all kept in
 * PlayerPrefs. Start builds ten car records, pairs each with carsGameObjects by index, unlocks car
 * 0 and draws it. nextCar and previousCar move a wrapping index, show only that model and call
 * updateCarOptions. updateCarOptions fills the stat bars and labels and, for an unlocked car,
 * saves it as the selected car. buyCar takes the price from totalCash, marks the car unlocked,
 * redraws and asks GUIManager to refresh its money labels.
 */
using System;
using System.Collections.Generic;
using EasyRoads3Dv3;
using Stores;
using UnityEngine;
using UnityEngine.UI;
namespace mivilix
{
	public class CarSelection : MonoBehaviour
	{
		/// <summary>
		/// Holds one car's stats, price and display name; the GameObject passed in is stored
		/// privately and not read anywhere in this class.
		/// </summary>
		public class car
		{
			public int speed;

			public int handling;

			public int brake;

			private GameObject selection;

			public int price;

			public string name;

			public car(int speed, int handling, int brake, int price, GameObject sel, string name)
			{
				this.speed = speed;
				this.handling = handling;
				this.brake = brake;
				selection = sel;
				this.price = price;
				this.name = name;
			}
		}

		/// <summary>
		/// Index into both cars and carsGameObjects, kept in 0..Count-1 by the wrap in nextCar and
		/// previousCar.
		/// </summary>
		private int currentCar;

		public List<GameObject> carsGameObjects = new List<GameObject>();

		public List<car> cars = new List<car>();

		public Image sprHandling;

		public Image sprSpeed;

		public Image sprBrake;

		public Text lblPrice;

		public Text lblName;

		public GameObject lockedPanel;

		public GameObject buttonSelect;

		public GUIManager sGUI;

		private void Start()
		{
			// Car 0 is free and unlocked on every start, so the first updateCarOptions call finds
			// it selectable.
			PlayerPrefs.SetInt("isCar0Unlocked", 1);
			// Start reads carsGameObjects[0] to [9], so the list needs at least ten entries before
			// Start runs.
			cars.Add(new car(5, 3, 3, 0, carsGameObjects[0], "Sunny"));
			cars.Add(new car(5, 4, 4, 3750, carsGameObjects[1], "ForceZ"));
			cars.Add(new car(6, 4, 4, 5000, carsGameObjects[2], "Bullet350"));
			cars.Add(new car(6, 4, 3, 7500, carsGameObjects[3], "Tsunami"));
			cars.Add(new car(7, 5, 4, 10000, carsGameObjects[4], "Vulcan"));
			cars.Add(new car(7, 4, 5, 15000, carsGameObjects[5], "Boca"));
			cars.Add(new car(7, 4, 5, 22000, carsGameObjects[6], "Spear"));
			cars.Add(new car(7, 4, 5, 28000, carsGameObjects[7], "Hound"));
			cars.Add(new car(7, 4, 5, 32000, carsGameObjects[8], "Bison"));
			cars.Add(new car(7, 4, 5, 42000, carsGameObjects[9], "Sport"));
			currentCar = 0;
			updateCarOptions();
		}

		public void buyCar()
		{
			// A missing key reads as 0, so a new player can only afford a car priced 0.
			int cash = PlayerPrefs.GetInt("totalCash");
			if (cars[currentCar].price <= cash)
			{
				PlayerPrefs.SetInt("totalCash", cash - cars[currentCar].price);
				// The key is built from the index, e.g. isCar3Unlocked, the same form
				// updateCarOptions reads.
				PlayerPrefs.SetInt("isCar" + currentCar + "Unlocked", 1);
				lockedPanel.SetActive(value: false);
				updateCarOptions();
				sGUI.updateCoinsLabel();
			}
			else
			{
				sGUI.ShowPromptNoCoins();
			}
		}

		private void updateCarOptions()
		{
			// Stats are scored out of 10, so a speed of 7 fills the bar to 0.7.
			sprSpeed.fillAmount = cars[currentCar].speed / 10f;
			sprHandling.fillAmount = cars[currentCar].handling / 10f;
			sprBrake.fillAmount = cars[currentCar].brake / 10f;
			lblPrice.text = cars[currentCar].price.ToString();
			lblName.text = cars[currentCar].name;
			// Only unlocked cars are written as the selected car, so browsing a locked one leaves
			// the last unlocked choice stored.
			if (PlayerPrefs.GetInt("isCar" + currentCar + "Unlocked") == 1)
			{
				PlayerPrefs.SetInt("selectedCar", currentCar);
				PlayerPrefs.SetInt("selectedCarSpeed", cars[currentCar].speed);
				PlayerPrefs.SetInt("selectedCarHandling", cars[currentCar].handling);
				PlayerPrefs.SetInt("selectedCarBrake", cars[currentCar].brake);
				lockedPanel.SetActive(value: false);
				buttonSelect.SetActive(value: true);
			}
			else
			{
				lockedPanel.SetActive(value: true);
				buttonSelect.SetActive(value: false);
			}
		}

		public void nextCar()
		{
			currentCar++;
			// Wraps past the end back to 0, and cars is indexed with the same value.
			if (currentCar >= carsGameObjects.Count)
			{
				currentCar = 0;
			}
			// Hides every model first, so only the current one ends up visible.
			foreach (GameObject carsGameObject in carsGameObjects)
			{
				carsGameObject.SetActive(value: false);
			}
			carsGameObjects[currentCar].SetActive(value: true);
			updateCarOptions();
		}

		public void previousCar()
		{
			currentCar--;
			if (currentCar < 0)
			{
				currentCar = carsGameObjects.Count - 1;
			}
			foreach (GameObject carsGameObject in carsGameObjects)
			{
				carsGameObject.SetActive(value: false);
			}
			carsGameObjects[currentCar].SetActive(value: true);
			updateCarOptions();
		}
	}
}

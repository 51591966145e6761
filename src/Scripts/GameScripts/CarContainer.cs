/*
 * Registers cars by the name of their CarType and hands them back by type, by index or at random.
 * CarContainerList holds the mapping as two index-aligned lists, with keys[i] owning value[i], in
 * a form Unity can serialize on the component.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class CarContainerList
{
	public List<string> keys = new List<string>();

	public List<CarList> value = new List<CarList>();

	public void Add(string key)
	{
		if(!keys.Contains(key))
		{
			keys.Add(key);
			value.Add(new CarList());
		}
	}

	public bool ContainsKey(string key)
	{
		if(keys.Contains(key))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The key must already exist: an unknown key gives IndexOf -1, and the list indexer then
	/// throws.
	/// </summary>
	public List<Car> GetCarList(string key)
	{
		int id = keys.IndexOf(key);

		return value[id].cars;
	}


	[System.Serializable]
	public class CarList
	{
		public List<Car> cars = new List<Car>();
	}
}

//车辆容器
public class CarContainer : MonoBehaviour {

	[SerializeField]
	private CarContainerList carList = new CarContainerList();


	public void AddCar(Car car)
	{
		string carType = car.carType.ToString();

		if(!carList.ContainsKey(carType))
		{
			carList.Add(carType);
		}
		if(!carList.GetCarList(carType).Contains(car))
		{
			carList.GetCarList(carType).Add(car);
		}
		else
		{
			Debug.Log("List Contains the " + car.name);
		}
	}

	public List<Car> GetCarList(CarType type)
	{
		string typeName = type.ToString();
		if(carList.ContainsKey(typeName))
		{
			return carList.GetCarList(typeName);
		}
		Debug.Log("No Find CarList!");
		return null;
	}

	public Car GetPlayerCar(int number)
	{
		List<Car> cars = GetCarList(CarType.Player);
		if(cars != null && number < cars.Count)
		{
			return cars[number];
		}
		return null;
	}
	public int PlayerCarCount{
		// Needs at least one Player car registered, because GetCarList returns null otherwise.
		get{return GetCarList(CarType.Player).Count;}
	}

	public Car GetRandomEnemyCar()
	{
		List<Car> cars = GetCarList(CarType.GeneralAI);
		// Integer Random.Range excludes the upper bound, so the index is always valid, but the
		// GeneralAI list must be non-empty.
		return cars[Random.Range(0,cars.Count)];
	}
}

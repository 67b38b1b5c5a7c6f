/*
 * Scatters ambient sound sources over a level: bird sounds in a random subset of trees, and
 * crickets and cicatas on outdoor grid points. AccountForWeather should run first, because it
 * narrows the spawn ranges that SpawnAmbientSounds then draws from. Insects are placed once and
 * kept apart from those already placed. Birds are topped up by a coroutine that refills trees
 * every 20 seconds until the chosen count is reached again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

public class AmbientTreeController : MonoBehaviour 
{
    public IntRange numTreesToSpawnBirdsIn;

    public List<GameObject> cricketPrefabs;
    public IntRange numCricketsToSpawn;
    public List<GameObject> cicataPrefabs;
    public IntRange numCicatasToSpawn;
    public float insectMinDistanceApart;

    public MyAudioEventData cricketAmbience;

    private List<TreeAmbientSoundBirdSpawner> birdSpawners = new List<TreeAmbientSoundBirdSpawner>();
    /// <summary>
    /// Grows with every insect placed, crickets and cicatas alike, so spacing in SpawnInsect covers
    /// both kinds together.
    /// </summary>
    private List<AmbientSoundInsectSpawner> insectSpawners = new List<AmbientSoundInsectSpawner>();
    /// <summary>
    /// Drawn once per HandleBirds call and used as the ceiling for the coroutine's refills.
    /// </summary>
    private int chosenNumTreesToSpawnBirdsIn;

    /// <summary>
    /// Lowers the ranges in place from their current values, so repeated calls lower them again;
    /// other weather values change nothing. Each bound is clamped to at least 1, e.g. thunderstorms
    /// turn a range of 2..5 into 1..2.
    /// </summary>
    public void AccountForWeather(WeatherEnum weather)
    {
        int amountToLowerBy = 0;
        bool silenceOneInsectType = Random.value < 0.5f;
        switch (weather)
        {
            case WeatherEnum.Thunderstorms:
                amountToLowerBy = 3;
                this.numTreesToSpawnBirdsIn.min = Mathf.Max(1, this.numTreesToSpawnBirdsIn.min - amountToLowerBy);
                this.numTreesToSpawnBirdsIn.max = Mathf.Max(1, this.numTreesToSpawnBirdsIn.max - amountToLowerBy);
                this.numCricketsToSpawn.min = Mathf.Max(1, this.numCricketsToSpawn.min - amountToLowerBy);
                this.numCricketsToSpawn.max = Mathf.Max(1, this.numCricketsToSpawn.max - amountToLowerBy);
                this.numCicatasToSpawn.min = Mathf.Max(1, this.numCicatasToSpawn.min - amountToLowerBy);
                this.numCicatasToSpawn.max = Mathf.Max(1, this.numCicatasToSpawn.max - amountToLowerBy);
                // Half the time a thunderstorm also zeroes one insect type, chosen by a second
                // coin flip; this comes after the clamp, so that type spawns none.
                if (silenceOneInsectType)
                {
                    if (Random.value < 0.5f)
                    {
                        this.numCicatasToSpawn.min = 0;
                        this.numCicatasToSpawn.max = 0;
                    }
                    else
                    {
                        this.numCricketsToSpawn.min = 0;
                        this.numCricketsToSpawn.max = 0;
                    }
                }
                break;
            case WeatherEnum.LightRain:
                amountToLowerBy = 1;
                this.numTreesToSpawnBirdsIn.min = Mathf.Max(1, this.numTreesToSpawnBirdsIn.min - amountToLowerBy);
                this.numTreesToSpawnBirdsIn.max = Mathf.Max(1, this.numTreesToSpawnBirdsIn.max - amountToLowerBy);
                this.numCricketsToSpawn.min = Mathf.Max(1, this.numCricketsToSpawn.min - amountToLowerBy);
                this.numCricketsToSpawn.max = Mathf.Max(1, this.numCricketsToSpawn.max - amountToLowerBy);
                this.numCicatasToSpawn.min = Mathf.Max(1, this.numCicatasToSpawn.min - amountToLowerBy);
                this.numCicatasToSpawn.max = Mathf.Max(1, this.numCicatasToSpawn.max - amountToLowerBy);
                break;
        }
    }

    public void SpawnAmbientSounds()
	{
		HandleBirds();
		HandleCricketsAndCicatas();
	}

	/// <summary>
	/// Scans a square from -50 to 50 in 1.5 steps, 67 values per axis, and keeps points strictly
	/// inside the level boundary and outside the house. Every insect placement then draws from this
	/// one list.
	/// </summary>
	private void HandleCricketsAndCicatas()
    {
		List<Vector3> spawnPositions = new List<Vector3>();
        for (float x = -50f; x < 50f; x += 1.5f)
        {
			for (float z = -50f; z < 50f; z += 1.5f)
            {
				Vector3 spawnPosition = new Vector3(x, 2f, z);
				if (spawnPosition.x > Singleton<GameController>.instance.GetMinLevelBoundary().x &&
					spawnPosition.x < Singleton<GameController>.instance.GetMaxLevelBoundary().x &&
					spawnPosition.z > Singleton<GameController>.instance.GetMinLevelBoundary().z &&
					spawnPosition.z < Singleton<GameController>.instance.GetMaxLevelBoundary().z &&
                    !Singleton<RoomController>.instance.IsPointInsideHouse(spawnPosition))
                {
					// The house test uses the point at height 2; only afterwards is the stored
					// height changed.
					spawnPosition.y = -1.875f;
					spawnPositions.Add(spawnPosition);
				}
			}
		}

        //Spawn Crickets
        int numCrickets = numCricketsToSpawn.GetRandom();
        for (int i = 0; i < numCrickets; i++)
        {
			SpawnInsect(cricketPrefabs.RandomElement(), spawnPositions);
		}

        //Spawn Cicatas
        int numCicatas = numCicatasToSpawn.GetRandom();
        for (int i = 0; i < numCicatas; i++)
        {
			SpawnInsect(cicataPrefabs.RandomElement(), spawnPositions);
		}
    }

	/// <summary>
	/// Picks a point at least insectMinDistanceApart from every existing insect. If none qualifies
	/// it falls back to any point in the full list, and with an empty list nothing spawns. The
	/// spawner is set up with the full list.
	/// </summary>
	private void SpawnInsect(GameObject insectPrefab, List<Vector3> spawnPositions)
    {
		//Filter out positions that are too close to other insects
		List<Vector3> filteredPositions = new List<Vector3>(spawnPositions);
		foreach (AmbientSoundInsectSpawner insectSpawner in insectSpawners)
		{
			filteredPositions.RemoveAll(x => Vector3.Distance(insectSpawner.transform.position, x) < insectMinDistanceApart);
		}


		GameObject insectGo = null;
		if (filteredPositions.Count > 0)
        {
			insectGo = Instantiate(insectPrefab, filteredPositions.RandomElement(), Quaternion.identity);
			Singleton<LocalSettings>.instance.PutObjectInGarbage(insectGo.transform);
		}
        else if (spawnPositions.Count > 0)
        {
			insectGo = Instantiate(insectPrefab, spawnPositions.RandomElement(), Quaternion.identity);
			Singleton<LocalSettings>.instance.PutObjectInGarbage(insectGo.transform);
		}

		if (insectGo != null)
		{
            AmbientSoundInsectSpawner insectSpawner = insectGo.GetComponent<AmbientSoundInsectSpawner>();
			insectSpawner.Setup(spawnPositions);
            insectSpawners.Add(insectSpawner);
        }
	}

	/// <summary>
	/// Calls Setup on every tree first, then spawns birds in chosenNumTreesToSpawnBirdsIn of them,
	/// stopping early when the scene has fewer trees.
	/// </summary>
	private void HandleBirds()
	{
		chosenNumTreesToSpawnBirdsIn = numTreesToSpawnBirdsIn.GetRandom();
		birdSpawners = FindObjectsOfType<TreeAmbientSoundBirdSpawner>().ToList();
		birdSpawners.ForEach(x => x.Setup(this));
		// Picks come out of this copy, not birdSpawners, so the coroutine still sees every tree.
		List<TreeAmbientSoundBirdSpawner> tempBirdSpawners = new List<TreeAmbientSoundBirdSpawner>(birdSpawners);

		for (int i = 0; i < chosenNumTreesToSpawnBirdsIn; i++)
		{
			if (tempBirdSpawners.Count > 0)
			{
				tempBirdSpawners.RandomElementAndRemove().SpawnBirds();
			}
		}

		StartCoroutine(SpawnMoreBirdsInTreesCo());
	}

	private IEnumerator SpawnMoreBirdsInTreesCo()
	{
		while (true)
		{
			yield return new WaitForSeconds(20f);

			int numTreesWithBirds = birdSpawners.Count(x => x.HasBirdsInTree());

			List<TreeAmbientSoundBirdSpawner> tempBirdSpawners = new List<TreeAmbientSoundBirdSpawner>(birdSpawners.Where(x => !x.HasBirdsInTree()));

			// Only the shortfall is refilled, e.g. a target of 3 with 1 tree still holding birds
			// spawns birds in up to 2 empty trees.
			for (int i = numTreesWithBirds; i < chosenNumTreesToSpawnBirdsIn; i++)
			{
				if (tempBirdSpawners.Count > 0)
				{
					tempBirdSpawners.RandomElementAndRemove().SpawnBirds();
				}
			}
		}
	}
}

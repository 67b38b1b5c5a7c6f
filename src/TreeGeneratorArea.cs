/*
 * Places trees at random inside a rectangle set by the object's position and its x and z scale.
 * Generate draws a count for each tree container, and every tree placed rebuilds a grid of
 * candidate cells. Cells are dropped if they lie under an active subtraction box, within radius of
 * any tree placed by any area, or where a sphere of minDistanceFromOtherTree touches level
 * geometry. One surviving cell is then chosen at random. OnDrawGizmos previews the candidate grid.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TreeGeneratorArea : MonoBehaviour
{
	/// <summary>
	/// Static, so trees from every area keep their distance from one another; only
	/// ResetStaticVariables clears it.
	/// </summary>
	private static List<GameObject> AllTrees = new List<GameObject>();


	public List<TreeGeneratorContainer> trees;

	[Range(0.5f, 10)]
	public float gridSize = 0.5f;
	public List<GameObject> gridSubtraction;

	public static void ResetStaticVariables()
	{
		AllTrees = new List<GameObject>();
	}

	/// <summary>
	/// Cleared at the start of each GenerateTree, so it holds only the latest tree's candidates.
	/// </summary>
	private List<TreeGeneratorGridCell> gridCells = new List<TreeGeneratorGridCell>();
	private int updateCount;

	public void Generate()
	{
		for (int i = 0; i < trees.Count; i++)
		{
			// The count is drawn once from the range.
			int count = trees[i].count.GetRandom();
			for (int j = 0; j < count; j++)
			{
				GenerateTree(trees[i]);
			}
		}

		// Removed only after every container is done, so the boxes block cells for all trees of
		// this call; a later Generate finds the list empty.
		gridSubtraction.ForEach(x => Destroy(x.gameObject));
		gridSubtraction.Clear();
	}

	/// <summary>
	/// Swaps the x and z scale, exchanging the rectangle's width and depth.
	/// </summary>
	public void FlipXAndZScales()
	{
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3(scale.z, transform.localScale.y, scale.x);
	}

	public class TreeGeneratorGridCell
	{
		public Vector3 worldPosition;
	}

	bool GenerateTree(TreeGeneratorContainer treeContainer)
	{
		float scalex = transform.localScale.x, scalez = transform.localScale.z;
		float halfScaleX = transform.localScale.x / 2f;
		float halfScaleZ = transform.localScale.z / 2f;
		Vector3 minPosition = new Vector3(transform.position.x - halfScaleX, 0, transform.position.z - halfScaleZ);
		Vector3 maxPosition = new Vector3(transform.position.x + halfScaleX, 0, transform.position.z + halfScaleZ);

		gridCells.Clear();
		// Loop runs from -scale to scale in gridSize steps, so cells are gridSize apart; the bounds
		// test below keeps only those inside the area.
		for (float x = -scalex; x < scalex; x += gridSize)
		{
			// With an x scale of 10 and gridSize 0.5, x runs from -10 to 9.5, but only -4.5 to 4.5
			// pass the strict bounds: 19 columns.
			for (float z = -scalez; z < scalez; z += gridSize)
			{
				Vector3 worldPosition = new Vector3(transform.position.x + (x), transform.position.y, transform.position.z + (z));
				if (worldPosition.x > minPosition.x && worldPosition.x < maxPosition.x &&
					worldPosition.z > minPosition.z && worldPosition.z < maxPosition.z)
				{
					bool worldPositionIsOk = true;
					foreach (GameObject subtractionGo in gridSubtraction)
					{
						if (!subtractionGo.activeSelf)
						{
							continue;
						}

						BoxCollider subtractionBox = subtractionGo.GetComponent<BoxCollider>();
						// The ray starts 5 above the cell and reaches 10 down, so it hits a box
						// lying within 5 units above or below the cell.
						if (subtractionBox.Raycast(new Ray(worldPosition + Vector3.up*5f, Vector3.down), out _, 10f))
						{
							worldPositionIsOk = false;
							break;
						}
					}

					if (worldPositionIsOk)
					{
                        // The radius test covers trees already placed; the sphere below covers
                        // walls, doors, furniture, the player and default-layer objects, ignoring
                        // triggers.
                        if (AllTrees.Where(tree=> Vector3.Distance(tree.transform.position, worldPosition) < treeContainer.radius).Count() == 0)
                        {
                            List<Collider> colls = Physics.OverlapSphere(worldPosition, treeContainer.minDistanceFromOtherTree, LayerMask.GetMask(Layers.Walls, Layers.Doors, Layers.Default, Layers.Player, Layers.Furniture), QueryTriggerInteraction.Ignore).ToList();

                            List<GameObject> levelBoundaryGos = GameObject.FindGameObjectsWithTag(Tags.LevelBoundaryCollider).ToList();

                            levelBoundaryGos.ForEach(boundaryGo =>
                            {
                                // Level boundary colliders, found by tag, are dropped from the
                                // hits so they never block a cell.
                                colls.RemoveAll(coll => coll.gameObject == boundaryGo);
                            });

                            if (colls.Count == 0)
                            {
                                TreeGeneratorGridCell gridCell = new TreeGeneratorGridCell();
                                gridCell.worldPosition = worldPosition;
                                gridCells.Add(gridCell);
                            }
                        }
					}
				}
			}
		}

		if (gridCells.Count > 0)
		{
			TreeGeneratorGridCell chosenGridCell = gridCells.RandomElement();
			// Gets a random turn about the vertical axis and is parented to the area's parent, not
			// the area.
			GameObject tree = Instantiate(treeContainer.prefab, chosenGridCell.worldPosition, Quaternion.Euler(0, Random.Range(0f, 360f), 0f), transform.parent);
            AllTrees.Add(tree);

            TreeGeneratorSettings treeGeneratorSettings = GetComponentInParent<TreeGeneratorSettings>();
			if (treeGeneratorSettings != null)
			{
				if (treeGeneratorSettings.removeColliders)
				{
					// Includes inactive children; dontSpawnBirds strips the bird spawners that
					// AmbientTreeController searches the scene for.
					tree.GetComponentsInChildren<Collider>(true).ToList().ForEach(x => Destroy(x));
				}

				if (treeGeneratorSettings.dontSpawnBirds)
				{
					tree.GetComponentsInChildren<TreeAmbientSoundBirdSpawner>(true).ToList().ForEach(x => Destroy(x));
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Draws the outline and, when enabled in the game settings, a cube on each passing cell. Only
	/// the first container's minDistanceFromOtherTree is used, the radius test is skipped, and
	/// subtraction boxes apply only with visualiseSubtraction.
	/// </summary>
	private void OnDrawGizmos()
	{
		TreeGeneratorSettings treeGeneratorSettings = GetComponentInParent<TreeGeneratorSettings>();

		float scalex = transform.localScale.x, scalez = transform.localScale.z;
		if (GameSettingsConfig.so.isTreeGeneratorAreaGizmosEnabled)
		{
			float halfScaleX = transform.localScale.x / 2f;
			float halfScaleZ = transform.localScale.z / 2f;
			Vector3 minPosition = new Vector3(transform.position.x - halfScaleX, 0, transform.position.z - halfScaleZ);
			Vector3 maxPosition = new Vector3(transform.position.x + halfScaleX, 0, transform.position.z + halfScaleZ);

			for (float x = -scalex; x < scalex; x += gridSize)
			{
				for (float z = -scalez; z < scalez; z += gridSize)
				{
					Vector3 worldPosition = new Vector3(transform.position.x + (x), transform.position.y, transform.position.z + (z));
					if (worldPosition.x > minPosition.x && worldPosition.x < maxPosition.x &&
					    worldPosition.z > minPosition.z && worldPosition.z < maxPosition.z)
					{
						bool worldPositionIsOk = true;
						if (treeGeneratorSettings != null && treeGeneratorSettings.visualiseSubtraction)
						{
							foreach (GameObject subtractionGo in gridSubtraction)
							{
								if (!subtractionGo.activeSelf)
								{
									continue;
								}

								BoxCollider subtractionBox = subtractionGo.GetComponent<BoxCollider>();
								if (subtractionBox.Raycast(new Ray(worldPosition + Vector3.up*5f, Vector3.down), out _, 10f))
								{
									worldPositionIsOk = false;
									break;
								}
							}
						}

						if (worldPositionIsOk && trees.Count > 0)
						{
                            List<Collider> colls = Physics.OverlapSphere(worldPosition, trees[0].minDistanceFromOtherTree, LayerMask.GetMask(Layers.Walls, Layers.Doors, Layers.Default, Layers.Player, Layers.Furniture), QueryTriggerInteraction.Ignore).ToList();

                            List<GameObject> levelBoundaryGos = GameObject.FindGameObjectsWithTag(Tags.LevelBoundaryCollider).ToList();

                            levelBoundaryGos.ForEach(boundaryGo =>
                            {
                                colls.RemoveAll(coll => coll.gameObject == boundaryGo);
                            });

                            if (colls.Count == 0)
                            {
                                Gizmos.color = new Color(0, 0.5f, 0, 1);
                                Gizmos.DrawCube(worldPosition, new Vector3(0.2f, 0.2f, 0.2f));
                            }
						}
					}
				}
			}
		}

		Gizmos.color = new Color(0, 0.5f, 0, 1);
		Gizmos.DrawWireCube(transform.position, new Vector3(scalex, 2, scalez));
	}
}

/*
 * Holds small independent helper types: per-size cursor textures with click hotspots, a prefab
 * loaded once, input binding data, render texture cleanup for child cameras, and a single
 * validated layer index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public struct CursorTypeTexture
{
    public CursorType cursorType;
    public Texture2D[] textures;

    /// <summary>
    /// Loads six textures named by type plus suffixes 1 through 6. Suffix i goes into slot i-1, so
    /// cursor size 1 maps to slot 0; a missing file leaves that slot null.
    /// </summary>
    public CursorTypeTexture(CursorType cursorType)
    {
        this.cursorType = cursorType;

        this.textures = new Texture2D[6];
        for (int i = 1; i < 7; i++)
        {
            this.textures[i - 1] = Resources.Load<Texture2D>("Textures/MouseIcons/" + cursorType.ToString() + "_" + i.ToString());
        }
    }

    /// <summary>
    /// Valid sizes are 1 through 6; any other size is outside the array and throws.
    /// </summary>
    public Texture2D GetCursorTexture(int cursorSize)
    {
        return textures[cursorSize - 1];
    }

    public Vector2 GetCursorHotspot(int cursorSize)
    {
        // The default hotspot is the texture centre, for example (32, 32) for a 64×64 texture.
        // Generic and Search cursors replace it with fixed points per size.
        Vector2 hotSpot = new Vector2(textures[cursorSize - 1].width / 2f, textures[cursorSize - 1].height / 2f);

        if (cursorType == CursorType.Generic || cursorType == CursorType.Search)
        {
            if (cursorSize == 1)
            {
                hotSpot = new Vector2(20f, 20f);
            }
            else if (cursorSize == 2)
            {
                hotSpot = new Vector2(17.5f, 17.5f);
            }
            else if (cursorSize == 3)
            {
                hotSpot = new Vector2(15f, 15f);
            }
            else if (cursorSize == 4)
            {
                hotSpot = new Vector2(20f, 20f);
            }
            else if (cursorSize == 5)
            {
                hotSpot = new Vector2(25f, 25f);
            }
            else if (cursorSize == 6)
            {
                hotSpot = new Vector2(30f, 30f);
            }
        }

        return hotSpot;
    }
}

public class Particles : MonoBehaviour
{
    /// <summary>
    /// Static readonly, so it is loaded once, when the class is first used.
    /// </summary>
    public static readonly GameObject BulletSpark = Resources.Load<GameObject>("Prefabs/Particles/BulletSpark");
}

public class PlayerKeyBinding
{
	public PlayerKeyBinding(KeyBindingType bindingType, KeyCode keyCode)
	{
		this.bindingType = bindingType;
		this.keyCode = keyCode;
	}

	public KeyBindingType bindingType;

	public KeyCode keyCode;
}

public class ReleaseRenderTextures : MonoBehaviour
{
    [ContextMenu("Release Render Textures")]
    private void Release()
    {
        foreach (var camera in this.GetComponentsInChildren<Camera>(true))
        {
            if (camera.targetTexture != null)
            {
                camera.targetTexture.Release();
                // Clearing the target after releasing it makes the camera draw to the screen again
                // instead of to a freed texture.
                camera.targetTexture = null;
            }
        }
    }
}

[Serializable]
public class SingleUnityLayer
{
	//Properties
	public int LayerIndex
	{
		get
		{
			return this.m_LayerIndex;
		}
	}

	//Set
	public void Set(int _layerIndex)
	{
		// Only 1 through 31 are accepted; 0 and values out of range are ignored and the previous
		// index is kept.
		if (_layerIndex > 0 && _layerIndex < 32)
		{
			this.m_LayerIndex = _layerIndex;
		}
	}

	public int Mask
	{
		get
		{
			// Single-bit mask for the layer; for example, index 8 gives 256.
			return 1 << this.m_LayerIndex;
		}
	}

	//Serialized field
	[SerializeField]
	private int m_LayerIndex;
}

public class Sounds : Singleton<Sounds>
{
    protected override void Awake()
    {
        base.Awake();
    }
}

/*
 * Holds the game's named UI sound events as public fields. Awake lets the base singleton set up
 * first, then walks the fields by reflection and hands each empty one to CreateAudioEvent. Because
 * of this, a new MyAudioEventData field needs no other code to be filled at run time.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The sound events the code plays by name. An event not assigned in the scene is made on Awake,
/// named after its field, with one clip of the same name.
/// </summary>
public class AudioEventData : Singleton<AudioEventData>
{
    public MyAudioEventData MenuUIItemClicked;
    public MyAudioEventData JournalPageFlip;

    public MyAudioEventData DroppedGenericInInventory;
    public MyAudioEventData DroppedGunInInventoryPistol;
    public MyAudioEventData DroppedGunInInventoryRevolver;
    public MyAudioEventData DroppedGunInInventorySmg;
    public MyAudioEventData DroppedGunInInventoryShotgun;
    public MyAudioEventData DroppedGunInInventoryCarbine;
    public MyAudioEventData DroppedHeadgearInInventory;
    public MyAudioEventData DroppedArmorInInventoryLight;
    public MyAudioEventData DroppedArmorInInventoryHeavy;
    public MyAudioEventData DroppedBootsInInventory;
    public MyAudioEventData DroppedEmfInInventory;
    public MyAudioEventData DroppedParabolicInInventory;
    public MyAudioEventData DroppedThermalInInventory;
    public MyAudioEventData DroppedBulletsInInventoryPistol;
    public MyAudioEventData DroppedBulletsInInventoryRevolver;
    public MyAudioEventData DroppedBulletsInInventorySmg;
    public MyAudioEventData DroppedBulletsInInventoryShotgun;
    public MyAudioEventData DroppedBulletsInInventoryCarbine;

    protected override void Awake()
    {
        base.Awake();

        // Only public instance fields of exactly MyAudioEventData type take part; other fields are
        // never touched.
        foreach (FieldInfo field in typeof(AudioEventData).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(MyAudioEventData) && (MyAudioEventData)field.GetValue(this) == null)
            {
                field.SetValue(this, CreateAudioEvent(field.Name));
            }
        }
    }

    private static MyAudioEventData CreateAudioEvent(string eventName)
    {
        MyAudioEventData audioEvent = ScriptableObject.CreateInstance<MyAudioEventData>();
        audioEvent.name = eventName;
        // Every generated event goes to the UI mixer, whatever its name.
        audioEvent.mixerType = AudioMixerType.UI;
        // 4410 samples at 44100 Hz on one channel make a 0.1 second clip; false means the clip is
        // not streamed.
        audioEvent.clips = new AudioClip[] { AudioClip.Create(eventName, 4410, 1, 44100, false) };
        return audioEvent;
    }
}

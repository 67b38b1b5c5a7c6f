/*
 * Holds a text line with its background colour and audio event.
 */
using UnityEngine;

internal class PostGameItemStatsContainer
{
    public string text;
    public Color bgColor;
    public MyAudioEventData audio;
}

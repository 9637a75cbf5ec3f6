/*
 * Declares three revive choices as enum values: Coin, Video, Coin_Video.
 */
using UnityEngine;

public enum ReviveType {
    Coin,
    Video,
    Coin_Video
}

/*
 * Names three article tones, each pinned to a fixed integer value.
 */
using UnityEngine;

public enum ArticleToneType {
    Scary = 0,
    Angry = 1,
    Blame = 2
}

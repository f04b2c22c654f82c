/*
 * Steppable animation item, linked to neighbours through prev and next.
 */
using UnityEngine;

public interface ISpriteAnimatable
{
    bool StepAnim(float time);
    ISpriteAnimatable prev { get; set; }
    ISpriteAnimatable next { get; set; }
}

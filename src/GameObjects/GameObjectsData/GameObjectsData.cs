/*
 * Plain serializable value types that hold a game object's frame size, collision rectangle, effect
 * on the player and a list of per-animation settings, with the enemy variant adding fall and walk
 * values. Being structs, they are copied on assignment, but the AnimationsData list inside a copy
 * is the same list object.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Project_Zaldazo.GameObjects.GameObjectsData
{
    [Serializable]
    struct AnimationData
    {
        public string AnimationName;
        public string TexturePath;
        public int FrameWidth;
        public float FrameLength;
        public bool LoopAnimation;
    }

    [Serializable]
    struct CollectibleData
    {

        public int FrameWidth;
        public int FrameHeight;
        public Rectangle CollisionRectangle;
        public Effect EffectOnPlayer;

        // Svi podaci o animacijama ovog collectible-a
        public List<AnimationData> AnimationsData;
    }

    [Serializable]
    struct EnemyData
    {

        public int FrameWidth;
        public int FrameHeight;
        public Rectangle CollisionRectangle;
        public Effect EffectOnPlayer;

        // Svi podaci o animacijama ovog neprijatelja
        public List<AnimationData> AnimationsData;

        // Varijable neophodne za ispravan rad neprijatelja
        public Vector2 FallSpeed;
        public float WalkSpeed;
        public bool facingLeft;
        public bool CodeBasedBlocks;
    }


}

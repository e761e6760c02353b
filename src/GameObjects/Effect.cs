using System;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// What an object adds to the player's score and lives when it reaches the player.
    /// </summary>
    [Serializable]
    public class Effect
    {
        /// <summary>
        /// Added to the player's score.
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// Added to the player's lives.
        /// </summary>
        public int Lives { get; set; }

        /// <summary>
        /// Makes an effect that adds nothing.
        /// </summary>
        public Effect()
        {
        }

        /// <summary>
        /// Copies an effect.
        /// </summary>
        public Effect(Effect effect)
        {
            Score = effect.Score;
            Lives = effect.Lives;
        }
    }
}

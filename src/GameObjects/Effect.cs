using System;

namespace Project_Zaldazo.GameObjects
{
    /// <summary>
    /// What an object adds to the player's score and lives when it reaches the player.
    /// </summary>
    [Serializable]
    public class Effect
    {
        public int Score { get; set; }

        public int Lives { get; set; }

        public Effect()
        {
        }

        public Effect(Effect effect)
        {
            Score = effect.Score;
            Lives = effect.Lives;
        }
    }
}

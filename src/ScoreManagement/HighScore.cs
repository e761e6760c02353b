namespace Project_Zaldazo.ScoreManagement
{
    using System;

    /// <summary>
    /// One game's result. Ordered by score, lowest first; entries with equal scores are told
    /// apart by name and level, so a sorted set keeps them all.
    /// </summary>
    [Serializable]
    public class HighScore : IComparable<HighScore>
    {
        /// <summary>
        /// The score reached.
        /// </summary>
        public int Score { get; private set; }

        /// <summary>
        /// The level the player last reached.
        /// </summary>
        public string LevelName { get; private set; }

        /// <summary>
        /// The player's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Records one game's result.
        /// </summary>
        public HighScore(int score, string levelName, string name)
        {
            Score = score;
            LevelName = levelName;
            Name = name;
        }

        /// <summary>
        /// Orders by score, then name, then level.
        /// </summary>
        public int CompareTo(HighScore other)
        {
            int result = Score.CompareTo(other.Score);
            if (result == 0)
                result = string.CompareOrdinal(Name, other.Name);
            if (result == 0)
                result = string.CompareOrdinal(LevelName, other.LevelName);
            return result;
        }
    }
}

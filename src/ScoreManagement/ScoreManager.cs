namespace Project_Zaldazo.ScoreManagement
{
    using System;
    using System.Collections.Generic;

    using Project_Zaldazo.Serialization;

    /// <summary>
    /// Keeps the high scores of every game, saved under Data/.
    /// </summary>
    [Serializable]
    class ScoreManager
    {
        /// <summary>
        /// Lowest score first.
        /// </summary>
        private SortedSet<HighScore> _scores;

        #region Singleton

        private static readonly ScoreManager instance = new ScoreManager();
        /// <summary>
        /// The one manager, loaded on first use.
        /// </summary>
        public static ScoreManager Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// If loading fails for any reason, such as a missing or unreadable file, the manager
        /// starts with no scores.
        /// </summary>
        private ScoreManager()
        {
            try
            {
                LoadData();
            }
            catch
            {
                _scores = new SortedSet<HighScore>();
            }
        }
        #endregion

        /// <summary>
        /// The scores, lowest first.
        /// </summary>
        public SortedSet<HighScore> GetScores()
        {
            return _scores;
        }

        /// <summary>
        /// Does not save, so SaveData must follow.
        /// </summary>
        public void AddScore(HighScore score)
        {
            _scores.Add(score);
        }

        /// <summary>
        /// Drops every score and saves.
        /// </summary>
        public void ClearScores()
        {
            _scores.Clear();

            SaveData();
        }

        /// <summary>
        /// Saves the scores to Data/Scores.
        /// </summary>
        public void SaveData()
        {
            BinarySerializer.WriteToFile(this, "Data/Scores", "Data");
        }

        /// <summary>
        /// Loads the scores from Data/Scores.
        /// </summary>
        public void LoadData()
        {
            ScoreManager loadScores = (ScoreManager)BinarySerializer.ReadFromFile("Data/Scores", "Data");
            this._scores = new SortedSet<HighScore>(loadScores._scores);
        }
    }
}

namespace Project_Zaldazo.UserManagement
{
    using System;

    /// <summary>
    /// A player's profile: the best score and the last level reached.
    /// </summary>
    [Serializable]
    public class User
    {
        /// <summary>
        /// The profile's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The best score reached.
        /// </summary>
        public int HighScore { get; set; }

        /// <summary>
        /// The ID of the level last played.
        /// </summary>
        public int CurrentLevel { get; set; }

        /// <summary>
        /// Makes a new profile.
        /// </summary>
        public User(string name)
        {
            Name = name;
        }
    }
}

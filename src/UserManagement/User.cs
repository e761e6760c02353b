namespace Project_Zaldazo.UserManagement
{
    using System;

    /// <summary>
    /// A player's profile: the best score and the last level reached.
    /// </summary>
    [Serializable]
    public class User
    {
        public string Name { get; private set; }

        public int HighScore { get; set; }

        public int CurrentLevel { get; set; }

        public User(string name)
        {
            Name = name;
        }
    }
}

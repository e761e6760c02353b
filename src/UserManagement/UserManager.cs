/*
 * Holds user profiles by name in one shared instance, which loads them from a binary file when
 * first used. It writes them back after removals, resets, clears, explicit SaveData calls and
 * finalization. If loading throws for any reason, the list starts empty. Additions are kept only
 * by a later save.
 */
namespace Project_Zaldazo.UserManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Project_Zaldazo.Serialization;

    /// <summary>
    /// This class aides in storage and retrival of 
    /// previously used profiles in game.
    /// </summary>
    [Serializable]
    class UserManager
    {
        private Dictionary<string, User> _users;

        #region Singleton

        private static readonly UserManager instance = new UserManager();
        public static UserManager Instance
        {
            get
            {
                return instance;
            }
        }
        private UserManager()
        {
            try
            {
                // Any exception from loading leaves an empty user list instead of failing
                // construction.
                LoadData();
            }
            catch
            {
                DefaultInitialization();
            }
        }
        #endregion

        ~UserManager()
        {
            SaveData();
        }

        private void DefaultInitialization()
        {
            _users = new Dictionary<string, User>();
        }

        public bool AddUser(User userObject)
        {
            // Names are unique keys, so a repeated name returns false and leaves the stored user
            // unchanged.
            if (_users.ContainsKey(userObject.Name))
                return false;
            _users.Add(userObject.Name, userObject);
            return true;
        }

        public bool AddUser(string userName)
        {
            if (_users.ContainsKey(userName))
                return false;
            _users.Add(userName, new User(userName));
            return true;
        }

        public void RemoveUser(string userName)
        {
            if (_users.ContainsKey(userName))
            {
                _users.Remove(userName);
            }
            // The data is saved even when no user with that name existed.
            SaveData();
        }

        public User GetUser(string userName)
        {
            if (_users.ContainsKey(userName))
            {
                return _users[userName];
            }
            // An unknown name throws KeyNotFoundException.
            throw new KeyNotFoundException();
        }

        public void ResetUserData(string userName)
        {
            // This works whether or not the name exists: any old profile is replaced by a fresh
            // User with that name.
            _users.Remove(userName);
            _users.Add(userName, new User(userName));

            SaveData();
        }

        public List<string> GetUserNames()
        {
            return _users.Keys.ToList();
        }

        public void ClearUsers()
        {
            _users.Clear();

            SaveData();
        }

        public void SaveData()
        {
            BinarySerializer.WriteToFile(this, "Data/Users", "Data");
        }

        public void LoadData()
        {
            UserManager loadUsers = (UserManager)BinarySerializer.ReadFromFile("Data/Users", "Data");
            // The loaded copy's finalizer would save its stale users over later saves.
            GC.SuppressFinalize(loadUsers);
            // The loaded entries are copied into a new dictionary owned by this instance.
            this._users = new Dictionary<string, User>(loadUsers._users);
        }
    }
}

/*
 * Checks that user profiles last from one run to the next. Each test saves through the UserManager
 * singleton and then builds a second manager from the non-public constructor, which is expected to
 * read Data/Users. The tests cover saved fields, refused duplicate names, a loaded copy not
 * overwriting newer saves, missing or garbled files giving no users, and clearing that persists
 * without a save.
 */
using System;
using System.IO;
using Project_Zaldazo.UserManagement;
using Xunit;

namespace Project_Zaldazo.Tests
{
    [Collection("Game")]
    public class ProfileTests
    {
        /// <summary>The manager as the game's next run loads it from Data/.</summary>
        private static UserManager NextRun()
        {
            // Passing true lets Activator call the non-public parameterless constructor, which
            // gives a manager separate from Instance.
            UserManager next = (UserManager)Activator.CreateInstance(typeof(UserManager), true);
            // The game's own manager is a static singleton, which is never finalized.
            GC.SuppressFinalize(next);
            return next;
        }

        [Fact]
        public void ProfilesAreKeptFromRunToRun()
        {
            // Resets the shared singleton, whose users would otherwise carry over from other
            // tests.
            UserManager.Instance.ClearUsers();
            Assert.True(UserManager.Instance.AddUser("ana"));
            UserManager.Instance.GetUser("ana").HighScore = 70;
            UserManager.Instance.GetUser("ana").CurrentLevel = 2;
            UserManager.Instance.SaveData();

            UserManager next = NextRun();
            Assert.Equal(new[] { "ana" }, next.GetUserNames());
            Assert.Equal(70, next.GetUser("ana").HighScore);
            Assert.Equal(2, next.GetUser("ana").CurrentLevel);
        }

        [Fact]
        public void TakenNameIsRefusedAndKeepsTheFirstProfile()
        {
            UserManager.Instance.ClearUsers();
            UserManager.Instance.AddUser("bob");
            User first = UserManager.Instance.GetUser("bob");

            Assert.False(UserManager.Instance.AddUser("bob"));
            // Both overloads refuse a taken name, and the stored object stays the first one.
            Assert.False(UserManager.Instance.AddUser(new User("bob")));
            Assert.Same(first, UserManager.Instance.GetUser("bob"));
        }

        [Fact]
        public void ALoadedCopyNeverWritesOverLaterSaves()
        {
            UserManager.Instance.ClearUsers();
            UserManager.Instance.AddUser("eve");
            UserManager.Instance.SaveData();
            UserManager.Instance.LoadData();

            UserManager.Instance.AddUser("fay");
            UserManager.Instance.SaveData();
            // Forcing a collection and waiting for finalizers makes any unreachable manager's
            // finalizer run before the check, and the saved file must still list eve and fay
            // afterwards.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Assert.Equal(new[] { "eve", "fay" }, NextRun().GetUserNames());
        }

        [Fact]
        public void MissingOrUnreadableFileGivesNoUsers()
        {
            UserManager.Instance.AddUser("carl");
            UserManager.Instance.SaveData();

            File.Delete("Data/Users");
            Assert.Empty(NextRun().GetUserNames());

            // Text that is not a saved manager must also give an empty list and no exception.
            File.WriteAllText("Data/Users", "not a saved manager");
            Assert.Empty(NextRun().GetUserNames());
        }

        [Fact]
        public void ClearedUsersStayClearedInTheNextRun()
        {
            UserManager.Instance.AddUser("dora");
            UserManager.Instance.SaveData();

            // No SaveData follows, so an empty next run requires ClearUsers to update the file
            // itself.
            UserManager.Instance.ClearUsers();

            Assert.Empty(UserManager.Instance.GetUserNames());
            Assert.Empty(NextRun().GetUserNames());
        }
    }
}

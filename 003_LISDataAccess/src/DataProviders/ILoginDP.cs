/*
 * Finds a user by name and password, returns the current user and stores a connection time for a
 * user.
 */
using System;
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders
{
    public interface ILoginDP : IResultDataProvider
    {
        public UserInfo GetUser(string userName, string password);
        public UserInfoBase GetCurrentUser();
        public void UpdateUserConnectionTime(UserInfoBase user, System.DateTime dateTime);
    }
}

/*
 * Builds a default User test entity with Id 1, token and username "sys", administrator rights and
 * a fixed password string; it has no further methods.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class UserBuilder : BuilderBase<User, UserBuilder>
    {
        public UserBuilder()
        {
            Entity = new User();
            With(u => u.Id = 1)
                .With(u => u.Token = "sys")
                .With(u => u.Username = "sys")
                .With(u => u.Password = "pbkdf2.sha1.50000.SALT_PLACEHOLDER.HASH_PLACEHOLDER")
                .With(u => u.IsAdministrator = true);
        }
    }
}

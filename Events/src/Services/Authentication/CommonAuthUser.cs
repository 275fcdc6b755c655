/*
 * Plain sign-in user that holds a first and a last name.
 */
namespace Events.Services.Authentication
{
    public class CommonAuthUser : IAuthUser
    {
        public CommonAuthUser() { }

        public CommonAuthUser(string firstName, string lastName)
        {
            FirstName = firstName;
            LastName = lastName;
        }

        /// <summary>
        /// A full name is stored whole in FirstName, and LastName stays null.
        /// </summary>
        public CommonAuthUser(string fullName)
        {
            FirstName = fullName;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}

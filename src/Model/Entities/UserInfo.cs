/*
 * Holds one user row: its database id, name and email.
 */
namespace Model.Entities
{
    public class UserInfo
    {
        public int UserInfoID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
    }
}

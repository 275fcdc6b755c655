/*
 * Maps one user-to-permission link to the client "UserAcl" table, keyed by an auto-incremented Id.
 */
using SQLite;

namespace Events.Domain.Entities
{
    [ClientTable("UserAcl")]
    public class UserAcl
    {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("UserId")]
        public int UserId { get; set; }

        [Column("PermissionId")]
        public int PermissionId { get; set; }
    }
}

/*
 * Maps a client-side row linking one piece of contact info to a user by UserId, with a numeric
 * Type, the text value and a Checked flag; Id is assigned by the database.
 */
using SQLite;

namespace Events.Domain.Entities
{
    [ClientTable("UserContactInfoRecord")]
    public class UserContactInfoRecord
    {
        public UserContactInfoRecord()
        {
        }
        
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Column("UserId")]
        public int UserId { get; set; }

        [Column("Type")]
        public int Type { get; set; }

        [Column("Info")]
        public string Info { get; set; }

        [Column("Checked")]
        public bool Checked { get; set; }
    }
}

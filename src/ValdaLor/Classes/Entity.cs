/*
 * Holds an ID and its display text as a combo-box item, and shows the text wherever the item is
 * rendered.
 */
namespace ValdaLor.Classes
{
    /// <summary>
    /// گزینه کامبو: شناسه و متن
    /// </summary>
    public class Entity : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public Entity(int id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// The combo box calls ToString to get the text it shows, so the item appears by Name and
        /// not by its type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

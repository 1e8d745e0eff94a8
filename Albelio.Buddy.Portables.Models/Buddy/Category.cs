namespace Albelio.Buddy.Portables.Models.Buddy
{
    /// <summary>
    /// One node of the category tree, with the asking guid's check on it.
    /// </summary>
    public class Category
    {
        /// <summary>
        /// The level of the tree, 0 at the top.
        /// </summary>
        public enum CategoryType
        {
            Category,
            SubCategory,
            SubSubCategory,
            SubSubSubCategory
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public bool HasChild { get; set; }
        public bool IsChecked { get; set; }
    }
}

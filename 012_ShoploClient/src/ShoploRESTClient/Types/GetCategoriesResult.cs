/*
 * One page of the categories list; implementing IEnumerableJsonResult lets GetEnumerableElements
 * page through it and cast each element to Category.
 */
namespace ShoploClient.ShoploRESTClient.Types
{
    public class GetCategoriesResult : IEnumerableJsonResult
    {
        public Category[] categories { get; set; }

        #region IEnumerableJsonResult
        /// <summary>
        /// Returns the categories array itself through array covariance, not a copy; if the
        /// response had no categories field, this returns null.
        /// </summary>
        public object[] GetEnumetingObject()
        {
            object[] rval = categories;
            return rval;
        }
        #endregion

        public class Category
        {
            public int id { get; set; }
            public int pos { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string description { get; set; }
            public int parent { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
        }
    }
}

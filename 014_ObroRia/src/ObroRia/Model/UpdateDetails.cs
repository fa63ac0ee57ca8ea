/*
 * Plain data carriers for update information, holding separate details for a stable release and a
 * beta release.
 */
namespace ObroRia.Model
{
    public class UpdateDetails
    {
        public string version { get; set; }
        public string desc { get; set; }
        public string descriptionHtml { get; set; }
        public string downloadUrl { get; set; }
        public string signatureUrl { get; set; }
        public bool IsNewVersion { get; set; }
    }

    public class UpdateResult
    {
        public UpdateDetails UpdateDetails { get; set; }
        /// <summary>
        /// Beta channel details, with the same shape as the stable entry.
        /// </summary>
        public UpdateDetails UpdateDetailsBetaVersion { get; set; }
    }
}

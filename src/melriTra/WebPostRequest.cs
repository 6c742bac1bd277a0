/*
 * Declares WebPostRequest, an internal class whose only member is an empty constructor.
 */
namespace melriTra
{
    class WebPostRequest
    {
        public WebPostRequest()
        {
        }
    }
}

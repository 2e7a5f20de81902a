namespace TCApi
{
    /// <summary>
    /// Type of TCManagerApi.httpserver, which nothing starts; it holds nothing.
    /// </summary>
    public class HTTPServer
    {
    }
}

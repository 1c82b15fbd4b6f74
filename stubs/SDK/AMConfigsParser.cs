// Stand-in for the publisher SDK's build parameters. This is an ordinary free build.
public static class AMConfigsParser
{
    public static class AMBuildParamsInside
    {
        public static string build_type = "release";
        public static string payment = "free";
    }
}

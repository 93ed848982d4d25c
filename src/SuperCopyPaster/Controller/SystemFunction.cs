/*
 * Gives each system function a fixed number; the value 2 is not used.
 */
namespace SuperCopyPaster.Controller
{
    enum SystemFunction
    {
        GetSetPattern = 0,
        HeaderUppercase = 1,
        SingletonPattern = 3,
        DemoTreeView = 4,
        DemoTable = 5
    }
}

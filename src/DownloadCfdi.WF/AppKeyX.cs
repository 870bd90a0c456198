/*
 * Declares twenty-seven static entry points into the native library AppKeyX.dll, one per class,
 * each bound to a single export by its exported name. Eleven classes expose a parameterless Run
 * with no result, and sixteen expose a Transform that passes one 32-bit integer to native code and
 * returns the integer it hands back. No method here calls another; all behaviour lives in the
 * native library, and the managed side only marshals the int across. Keeping each extern in its
 * own class lets the same method name repeat without clashing.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Run shape: no arguments and no return value, so any effect happens entirely inside the native
/// export.
/// </summary>
public class AppKeyXImport01
{
    /// <summary>
    /// The library is located and loaded on the first call to any of these methods, not at startup.
    /// A missing AppKeyX.dll raises DllNotFoundException at that call, and an EntryPoint string
    /// that does not match the export exactly, including case, raises EntryPointNotFoundException.
    /// </summary>
    [DllImport("AppKeyX.dll", EntryPoint = "ztqvjdnu", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
/// <summary>
/// Transform shape: one int in, one int out.
/// </summary>
public class AppKeyXImport02
{
    /// <summary>
    /// StdCall means the callee pops its own arguments. In a 32-bit process a mismatch with how the
    /// export was built corrupts the stack; 64-bit Windows has a single convention and ignores this
    /// setting.
    /// </summary>
    [DllImport("AppKeyX.dll", EntryPoint = "sfelgrqe", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport03
{
    [DllImport("AppKeyX.dll", EntryPoint = "ihkvgnbo", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport04
{
    [DllImport("AppKeyX.dll", EntryPoint = "fkrgcdne", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport05
{
    [DllImport("AppKeyX.dll", EntryPoint = "ghljsdmq", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport06
{
    [DllImport("AppKeyX.dll", EntryPoint = "syvlqokm", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport07
{
    [DllImport("AppKeyX.dll", EntryPoint = "yhdmwfba", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport08
{
    [DllImport("AppKeyX.dll", EntryPoint = "yvmtbjup", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport09
{
    [DllImport("AppKeyX.dll", EntryPoint = "xrpblrod", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport10
{
    [DllImport("AppKeyX.dll", EntryPoint = "dotybkup", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport11
{
    [DllImport("AppKeyX.dll", EntryPoint = "bxvywpmh", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport12
{
    [DllImport("AppKeyX.dll", EntryPoint = "ruasuihc", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport13
{
    [DllImport("AppKeyX.dll", EntryPoint = "axfhulqn", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport14
{
    [DllImport("AppKeyX.dll", EntryPoint = "iutgvaqt", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport15
{
    [DllImport("AppKeyX.dll", EntryPoint = "vkypezqp", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport16
{
    [DllImport("AppKeyX.dll", EntryPoint = "qnzhzckp", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport17
{
    [DllImport("AppKeyX.dll", EntryPoint = "cuyylmkr", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport18
{
    [DllImport("AppKeyX.dll", EntryPoint = "yscfhxcc", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport19
{
    [DllImport("AppKeyX.dll", EntryPoint = "ndjenyla", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport20
{
    [DllImport("AppKeyX.dll", EntryPoint = "nusuyqcd", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport21
{
    [DllImport("AppKeyX.dll", EntryPoint = "qogkiewf", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport22
{
    [DllImport("AppKeyX.dll", EntryPoint = "hshynuhk", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport23
{
    [DllImport("AppKeyX.dll", EntryPoint = "uiyikdvh", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport24
{
    [DllImport("AppKeyX.dll", EntryPoint = "nerlqrbb", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport25
{
    [DllImport("AppKeyX.dll", EntryPoint = "lpeqqamd", CallingConvention = CallingConvention.StdCall)]
    public static extern void Run();
}
public class AppKeyXImport26
{
    /// <summary>
    /// Same shape as AppKeyXImport02. Changing the parameter or return type here without changing
    /// the export is not caught at compile time and breaks marshalling at run time.
    /// </summary>
    [DllImport("AppKeyX.dll", EntryPoint = "xhtktbnl", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}
public class AppKeyXImport27
{
    [DllImport("AppKeyX.dll", EntryPoint = "lzeqnqbp", CallingConvention = CallingConvention.StdCall)]
    public static extern int Transform(int value);
}

// Stand-in for the Mac Catalyst platform layer: the dialogs the platform would draw (alerts, prompts, file and folder
// pickers) are asked on the console and answered by one line of standard input each. Lines typed ahead wait for the
// next dialog. When standard input closes, open dialogs are cancelled and the app quits, as if the user quit it.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace MacCatalyst;

internal static class ConsoleDialogs
{
    // Touched on the main thread only.
    static readonly Queue<string> Lines = new();
    static readonly Queue<TaskCompletionSource<string?>> Waiting = new();
    static bool _endOfInput;
    static MainLoop? _loop;

    public static Action? EndOfInput { get; set; }

    public static void StartReading(MainLoop loop)
    {
        _loop = loop;
        new Thread(() =>
        {
            while (Console.In.ReadLine() is { } line)
                loop.Post(() => Deliver(line));
            loop.Post(() => Deliver(null));
        }) { IsBackground = true, Name = "Standard input" }.Start();
    }

    static void Deliver(string? line)
    {
        if (line is null)
        {
            _endOfInput = true;
            while (Waiting.TryDequeue(out var waiter)) waiter.TrySetResult(null);
        }
        else if (Waiting.TryDequeue(out var waiter)) waiter.TrySetResult(line);
        else Lines.Enqueue(line);
        QuitIfInputDone();
    }

    static void QuitIfInputDone()
    {
        if (!_endOfInput || Lines.Count > 0 || EndOfInput is not { } quit) return;
        EndOfInput = null;
        quit();
    }

    /// <summary>Prints the question and returns the next line of input, or null once input has closed.</summary>
    public static Task<string?> AskAsync(string question)
    {
        var answer = new TaskCompletionSource<string?>(TaskCreationOptions.RunContinuationsAsynchronously);
        void Ask()
        {
            Console.WriteLine(question);
            if (Lines.TryDequeue(out var line))
            {
                Console.WriteLine("> " + line);
                answer.TrySetResult(line);
                QuitIfInputDone();
            }
            else if (_endOfInput) answer.TrySetResult(null);
            else Waiting.Enqueue(answer);
        }
        if (_loop is null || !_loop.Post(Ask)) answer.TrySetResult(null);
        return answer.Task;
    }

    /// <summary>DisplayAlertAsync: the accept caption (or y/yes) accepts; anything else cancels.</summary>
    public static async Task<bool> AlertAsync(Page page, AlertArguments args)
    {
        var buttons = args.Accept is null ? args.Cancel : $"{args.Accept}/{args.Cancel}";
        var answer = await AskAsync($"ALERT: {args.Title}: {args.Message} [{buttons}]");
        return args.Accept is not null && answer is not null
            && (answer.Trim().Equals(args.Accept, StringComparison.OrdinalIgnoreCase) || answer.Trim().ToLowerInvariant() is "y" or "yes");
    }

    /// <summary>DisplayPromptAsync: the line is the text entered; an empty line keeps the initial value; the cancel caption cancels.</summary>
    public static async Task<string?> PromptAsync(Page page, PromptArguments args)
    {
        var answer = await AskAsync($"PROMPT: {args.Title}: {args.Message} [{args.Accept}/{args.Cancel}] (empty line = \"{args.InitialValue}\")");
        if (answer is null || answer == args.Cancel) return null;
        if (answer.Length == 0) answer = args.InitialValue ?? "";
        return args.MaxLength >= 0 && answer.Length > args.MaxLength ? answer[..args.MaxLength] : answer;
    }

    /// <summary>A file or folder picker: asks for a path until an existing one of the right kind is given; an empty line cancels.</summary>
    public static async Task<string?> PickPathAsync(string types, bool folder, IReadOnlyCollection<string> extensions)
    {
        var kind = folder ? "FOLDER" : "FILE";
        while (await AskAsync($"PICK {kind} ({types}): path, or empty line to cancel") is { Length: > 0 } line)
        {
            var path = Path.GetFullPath(line.Trim());
            if (folder ? Directory.Exists(path)
                       : File.Exists(path) && (extensions.Count == 0 || extensions.Contains(Path.GetExtension(path).TrimStart('.'), StringComparer.OrdinalIgnoreCase)))
                return path;
            Console.WriteLine($"No such {kind.ToLowerInvariant()} of the allowed types: {path}");
        }
        return null;
    }
}

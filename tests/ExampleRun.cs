using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the example program (the host's part) with typed commands, as a player would, in its own
/// process and save folder; returns what it printed.
/// </summary>
public class ExampleRun {
	public string output;
	public string errors;
	public string dataDir;

	public ExampleRun(string dataDir = null) {
		this.dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "archery-test-" + Guid.NewGuid().ToString("N"));
	}

	//! 이 저장 폴더와 환경 설정으로 예제를 띄울 준비.
	public ProcessStartInfo startInfo(Dictionary<string, string> env) {
		string dll = Path.Combine(AppContext.BaseDirectory, "Example.dll");
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		info.Environment["GAME_DATA_DIR"] = dataDir;
		info.Environment.Remove("WWW_REDIRECT");
		if(env != null) {
			foreach(KeyValuePair<string, string> pair in env)	info.Environment[pair.Key] = pair.Value;
		}
		return info;
	}

	//! 명령들을 넣고 예제를 돌린다. 환경 설정을 더할 수 있다.
	public ExampleRun run(string commands, Dictionary<string, string> env = null) {
		ProcessStartInfo info = startInfo(env);
		using(Process process = Process.Start(info)) {
			var errorRead = process.StandardError.ReadToEndAsync();
			var outRead = process.StandardOutput.ReadToEndAsync();
			process.StandardInput.Write(commands.Replace("\r", ""));
			process.StandardInput.Close();
			if(!process.WaitForExit(240000)) {
				process.Kill(true);
				throw new TimeoutException("example did not end:\n" + outRead.Result);
			}
			output = outRead.Result;
			errors = errorRead.Result;
		}
		return this;
	}

	//! 같은 명령들을 n번.
	public static string times(string commands, int n) {
		return string.Concat(System.Linq.Enumerable.Repeat(commands, n));
	}

	/// <summary>
	/// The last screen `show` printed.
	/// </summary>
	public string lastScreen {
		get { return output.Substring(Math.Max(0, output.LastIndexOf("--- screen"))); }
	}
}

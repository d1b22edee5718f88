// Replacement for the outside REST library (Cisco.UnityConnection.User.RestFunctions), which can't
// be had here: only the members the program calls, working over the stand-in Connection server in
// StandInServer.cs. WAV conversion hands on to NAudio.
using System;
using System.IO;
using Cisco.UnityConnection.StandIn;
using Microsoft.Data.Sqlite;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace Cisco.UnityConnection.User.RestFunctions
{
    public class WebCallResult
    {
        public bool Success { get; internal set; }
        internal string ErrorText = "";

        public override string ToString()
        {
            return Success ? "Success" : "Failed: " + ErrorText;
        }
    }

    public class ConnectionServer
    {
        public class LogEventArgs : EventArgs
        {
            public string Line { get; }

            public LogEventArgs(string pLine)
            {
                Line = pLine;
            }
        }

        public delegate void LoggingEventHandler(object sender, LogEventArgs e);

        public event LoggingEventHandler DebugEvents;
        public event LoggingEventHandler ErrorEvents;

        public string ServerName { get; }
        public string LoginName { get; }
        public string LoginPw { get; }
        public bool DebugMode { get; set; }

        private readonly string _userObjectId;

        /// <summary>
        /// Logs into the server; throws where it does not answer or refuses the login.
        /// </summary>
        public ConnectionServer(string pServerName, string pLoginName, string pLoginPw, bool pSsl3)
        {
            ServerName = pServerName;
            LoginName = pLoginName;
            LoginPw = pLoginPw;
            using (var connection = StandInServer.Open(pServerName))
            {
                _userObjectId = StandInServer.Login(connection, pLoginName, pLoginPw);
            }
        }

        public override string ToString()
        {
            return ServerName;
        }

        /// <summary>
        /// Writes a PCM 16-bit 8 kHz mono copy of the WAV file to a temp file and returns its path,
        /// or "" where the file can't be read.
        /// </summary>
        public string ConvertWavFileToPcm(string pWavFilePath)
        {
            try
            {
                string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
                using (var reader = new WaveFileReader(pWavFilePath))
                {
                    ISampleProvider samples = reader.ToSampleProvider();
                    if (samples.WaveFormat.Channels == 2)
                    {
                        samples = new StereoToMonoSampleProvider(samples);
                    }
                    WaveFileWriter.CreateWaveFile16(target, new WdlResamplingSampleProvider(samples, 8000));
                }
                return target;
            }
            catch (Exception ex)
            {
                ErrorEvents?.Invoke(this, new LogEventArgs("ConvertWavFileToPcm failed for " + pWavFilePath + ": " + ex.Message));
                return "";
            }
        }

        /// <summary>
        /// Posts the WAV file as a broadcast message sent by the logged-in account, to start at
        /// pStartDate's date and pStartTime's time of day (local) and to end likewise; the server
        /// holds both in UTC.
        /// </summary>
        public WebCallResult UploadBroadcastMessage(string pWavFilePath, DateTime pStartDate, DateTime pStartTime, DateTime pEndDate, DateTime pEndTime)
        {
            return Request("POST broadcastmessage " + pWavFilePath, connection =>
            {
                string objectId = Guid.NewGuid().ToString();
                StandInServer.Execute(connection,
                    "INSERT INTO vw_broadcastmessage VALUES (@id, @sender, @created, @start, @end, @audio);" +
                    "INSERT INTO vw_broadcastmessagerecipient SELECT @id, ObjectId, 0 FROM vw_subscriber",
                    new SqliteParameter("@id", objectId),
                    new SqliteParameter("@sender", _userObjectId),
                    new SqliteParameter("@created", DateTime.UtcNow.ToString(StandInServer.DateFormat)),
                    new SqliteParameter("@start", Utc(pStartDate, pStartTime)),
                    new SqliteParameter("@end", Utc(pEndDate, pEndTime)),
                    new SqliteParameter("@audio", File.ReadAllBytes(pWavFilePath)));
            });
        }

        private static string Utc(DateTime pDate, DateTime pTime)
        {
            return DateTime.SpecifyKind(pDate.Date + pTime.TimeOfDay, DateTimeKind.Local).ToUniversalTime().ToString(StandInServer.DateFormat);
        }

        /// <summary>
        /// Runs one request against the server: a debug line while DebugMode, an error line and a
        /// failed result where it fails.
        /// </summary>
        internal WebCallResult Request(string pDescription, Action<SqliteConnection> pWork)
        {
            if (DebugMode)
            {
                DebugEvents?.Invoke(this, new LogEventArgs("Request to " + ServerName + ": " + pDescription));
            }
            try
            {
                using (var connection = StandInServer.Open(ServerName))
                {
                    pWork(connection);
                }
                return new WebCallResult { Success = true };
            }
            catch (Exception ex)
            {
                ErrorEvents?.Invoke(this, new LogEventArgs(pDescription + " failed: " + ex.Message));
                return new WebCallResult { ErrorText = ex.Message };
            }
        }
    }

    public static class BroadcastMessage
    {
        /// <summary>
        /// Writes the audio of the broadcast message to pTargetPath; an unknown id fails.
        /// </summary>
        public static WebCallResult GetBroadcastMessageWavFile(ConnectionServer pServer, string pObjectId, string pTargetPath)
        {
            return pServer.Request("GET broadcastmessage audio " + pObjectId, connection =>
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT Audio FROM vw_broadcastmessage WHERE objectid=@id";
                    command.Parameters.AddWithValue("@id", pObjectId);
                    var audio = command.ExecuteScalar() as byte[];
                    if (audio == null)
                    {
                        throw new FileNotFoundException("(404) Not Found: no broadcast message " + pObjectId);
                    }
                    File.WriteAllBytes(pTargetPath, audio);
                }
            });
        }
    }
}

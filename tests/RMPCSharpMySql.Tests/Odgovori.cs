using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, in order: each answer gets the open dialog. A
    /// dialog with no answer left is cancelled and counted, so a test never hangs on one.
    /// </summary>
    internal sealed class Odgovori : IDisposable
    {
        private readonly Timer tajmer = new Timer { Interval = 50 };
        private readonly Queue<Action<Form>> odgovori;
        public readonly List<string> Dijalozi = new List<string>();
        public int Neodgovoreni;

        public Odgovori(params Action<Form>[] redom)
        {
            odgovori = new Queue<Action<Form>>(redom);
            tajmer.Tick += (s, e) =>
            {
                Form dijalog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dijalog == null)
                    return;
                tajmer.Stop();
                Dijalozi.Add(dijalog.Text);
                if (odgovori.Count > 0)
                    odgovori.Dequeue()(dijalog);
                else
                {
                    Neodgovoreni++;
                    dijalog.DialogResult = DialogResult.Cancel;
                }
                tajmer.Start();
            };
            tajmer.Start();
        }

        public void Dispose()
        {
            tajmer.Dispose();
        }
    }
}

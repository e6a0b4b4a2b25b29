// Stand-in for the tuning application (the host) that loads the wizard: for now it loads a model
// file into the in-memory engine control unit and shows the model's identity through 003.
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.IO;

namespace TunerHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "sample.json");
            ModelEcu ecu = ModelEcu.Load(path);
            ecu.Attach();
            Tuple<string, string, string, string> id = null;
            if (!ELModelID.GetAllStrings(ELItemNames.ModelID, ref id))
            {
                Console.Error.WriteLine("No model id: " + GALRILOR.InfinityTuner.ELApi.LastError);
                return 1;
            }
            Console.WriteLine("Model '{0}', id {1}", id.Item1, id.Item2);
            return 0;
        }
    }
}

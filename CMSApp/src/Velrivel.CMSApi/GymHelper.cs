using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Android.App;

namespace Velrivel.CMSApi
{
    // An exercise of the bundled exercise set, or an entry of a workout (which names an exercise
    // by Nummer).
    public class Exercise
    {
        public string Id { get; set; }
        public string Nummer { get; set; }
        public string Naam { get; set; }
        public string Beschrijving { get; set; }
        // Set by the screens: the display name the entry is shown under.
        [XmlIgnore]
        public string Check { get; set; }
    }

    public class ExerciseGroup
    {
        public string Naam { get; set; }
        public List<Exercise> Exercises { get; set; } = new List<Exercise>();
    }

    // The exercises and workouts bundled with the app (Assets/data/*.xml), in two sets: the
    // general one and the MilaTo one (loaded on demand).
    public class GymHelper
    {
        public static GymHelper I { get; } = new GymHelper();

        List<ExerciseGroup> exerciseGroups, workoutGroups;

        public List<ExerciseGroup> ExerciseGroups => exerciseGroups ??= Load("data/exercises.xml");
        public List<ExerciseGroup> WorkoutGroups => workoutGroups ??= Load("data/workouts.xml");
        public List<ExerciseGroup> ExerciseMilatoGroups { get; private set; } = new List<ExerciseGroup>();
        public List<ExerciseGroup> WorkoutMilatoGroups { get; private set; } = new List<ExerciseGroup>();

        public void LoadMilatoExercises() => ExerciseMilatoGroups = Load("data/exercises_milato.xml");
        public void LoadMilatoWorkouts() => WorkoutMilatoGroups = Load("data/workouts_milato.xml");

        public Exercise GetExercise(string nummer) => Find(ExerciseGroups, nummer);
        public Exercise GetExerciseMilato(string nummer) => Find(ExerciseMilatoGroups, nummer);

        static Exercise Find(List<ExerciseGroup> groups, string nummer) =>
            groups.SelectMany(g => g.Exercises).FirstOrDefault(e => e.Nummer == nummer);

        static List<ExerciseGroup> Load(string asset)
        {
            using (var stream = Application.Context.Assets.Open(asset))
                return (List<ExerciseGroup>)new XmlSerializer(typeof(List<ExerciseGroup>), new XmlRootAttribute("ExerciseGroups")).Deserialize(stream);
        }
    }

    public static class HtmlRemoval
    {
        // The text without its HTML tags.
        public static string StripTagsCharArray(string source)
        {
            if (source == null)
                return null;
            var text = new char[source.Length];
            int n = 0;
            bool inside = false;
            foreach (char c in source)
            {
                if (c == '<') { inside = true; continue; }
                if (c == '>') { inside = false; continue; }
                if (!inside)
                    text[n++] = c;
            }
            return new string(text, 0, n);
        }
    }
}

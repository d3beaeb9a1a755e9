/*
 * Prints a summary of a gesture dataset and counts the samples recorded on disk. The participant
 * table is built into the code, and its demographics go straight into the first block of output.
 * For each participant, Main then looks for one XML file per gesture type under that participant's
 * folder. Each file found is parsed through GestureIO.Read. The per-participant sample count is
 * printed with a completion rate, and the count is also added to a running total for that
 * participant's group. The two group totals are printed at the end.
 */
using DatasetReader.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DatasetReader
{
	static class Program
	{
		/// <summary>
		/// The relative folder is resolved against the current working directory, so the program
		/// must start from the directory that holds Dataset.
		/// </summary>
		static string datasetFolder = "Dataset";
		/// <summary>
		/// Each entry is both a file name stem (entry + ".xml") and, through the count of entries,
		/// a divisor for the completion rate. Adding or removing an entry changes the expected
		/// total for every participant.
		/// </summary>
		static string[] gestureTypes = {
			"letter_A", "arrow_right", "circle", "letter_M", "stick_figure", "question_mark",
			"letter_R", "letter_S", "sol_key", "spiral", "square", "star"
		};

		/// <summary>
		/// The order of this table sets the order of the per-participant lines. Each ID is used
		/// verbatim as a subfolder name, so 101_VI reads files from Dataset/101_VI/.
		/// </summary>
		static Participant[] participants = {
			// Visually impaired participants
			new Participant {ID = "101_VI", VisualImpairment = true, Age = 21.6, Gender ='F',
			Description = "astigmatism, congenital nystagmus, strabismus, high myopia (OD= −9.00D, OS= −9.00D)"},
			new Participant {ID = "102_VI", VisualImpairment = true, Age = 19.1, Gender ='M',
			Description = "chorioretinal degeneration, cataract, moderate to high myopia (OD= −6.00D, OS=−6.25D)"},
			new Participant {ID = "104_VI", VisualImpairment = true, Age = 62, Gender ='F',
			Description = "congenital nystagmus, amblyopia, moderate myopia (OD= −4.00D, OS=−4.25D)"},
			new Participant {ID = "105_VI", VisualImpairment = true, Age = 52.1, Gender ='M',
			Description = "congenital nystagmus, high myopia (OD= −16.00D, OS= −18.00D)"},
			new Participant {ID = "106_VI", VisualImpairment = true, Age = 49.2, Gender ='M',
			Description = "congenital nystagmus, high myopia (OD= −12.50D, OS= −13.00D)"},
			new Participant {ID = "107_VI", VisualImpairment = true, Age = 23.9, Gender ='M',
			Description = "congenital nystagmus, macular displasya, microphthalmus, moderate myopia (OD= −4.00D, OS= −4.50D)"},
			new Participant {ID = "108_VI", VisualImpairment = true, Age = 53.4, Gender ='F',
			Description = "macular degeneration, optic nerve atrophy, moderate hyperopia (OD= +4.00D, OS= +4.50D)"},
			new Participant {ID = "109_VI", VisualImpairment = true, Age = 31.1, Gender ='M',
			Description = "astigmatism, congenital nystagmus, high myopia (OD= −16.00D, OS=−16.25D)"},
			new Participant {ID = "110_VI", VisualImpairment = true, Age = 33.5, Gender ='F',
			Description = "congenital nystagmus, high hyperopia (OD=+6.00D, OS= +6.25D)"},
			new Participant {ID = "111_VI", VisualImpairment = true, Age = 33.5, Gender ='F',
			Description = "chorioretinal degeneration, moderate hyperopia (OD= +3.50, OS= +4.00D)"},
			new Participant {ID = "113_VI", VisualImpairment = true, Age = 29.8, Gender ='M',
			Description = "astigmatism, congenital nystagmus, high myopia (OD= −8.00D, OS=−8.50D)"},
			new Participant {ID = "114_VI", VisualImpairment = true, Age = 36.3, Gender ='M',
			Description = "severe amblyopia (OD= −6.00D, OS= −6.75D)"},
			new Participant {ID = "116_VI", VisualImpairment = true, Age = 43.7, Gender ='F',
			Description = "congenital nystagmus, high myopia (OD= −11.00D, OS= −11.25D)"},
			new Participant {ID = "117_VI", VisualImpairment = true, Age = 46.8, Gender ='F',
			Description = "degenerative high myopia (OD= −10.00D, OS= −11.00D), strabismus, macular choroiditis"},
			new Participant {ID = "118_VI", VisualImpairment = true, Age = 29.2, Gender ='F',
			Description = "high myopia (OD=−6.25D, OS= −6.25D)"},
			new Participant {ID = "120_VI", VisualImpairment = true, Age = 32.4, Gender ='M',
			Description = "astigmatism, chorioretinal degeneration, high myopia (OD= −16.00D, OS=−14.00D)"},
			new Participant {ID = "122_VI", VisualImpairment = true, Age = 21.8, Gender ='F',
			Description = "moderate myopia (OD= −4.37, OS= −5.87)"},

			new Participant {ID = "201_VI", VisualImpairment = true, Age = 18.4, Gender ='F',
			Description = "late congenital glaucoma (OD VA= 0.02, OS VA= 0.02)"},
			new Participant {ID = "202_VI", VisualImpairment = true, Age = 18.8, Gender ='F',
			Description = "severe amblyopia (VA= 0.002), persistence of Cloquet’s canal, persistent pupillary membrane, " +
							"congenital ocular toxoplasmosis, compound myopic astigmatism"},
			new Participant {ID = "203_VI", VisualImpairment = true, Age = 17.8, Gender ='M',
			Description = "optic nerve hypoplasia, congenital nystagmus, amblyopia (severe), sensory " +
			                "exotropia, ocular herpes (VA= 0.08)"},
			new Participant {ID = "204_VI", VisualImpairment = true, Age = 18.6, Gender ='F',
			Description = "severe amblyopia (OD VA= 0.08, OS VA= 0.02)"},
			new Participant {ID = "205_VI", VisualImpairment = true, Age = 16.8, Gender ='M',
			Description = "severe hypermetropia with astigmatism, amblyopia, anisometropia, " +
			                "congenital nystagmus (VA= 0.15)"},
			new Participant {ID = "206_VI", VisualImpairment = true, Age = 16.5, Gender ='F',
			Description = "congenital nystagmus, glaucoma (with surgery), pseudophakia, amblyopia " +
			                "(VA= 0.10)"},
			new Participant {ID = "207_VI", VisualImpairment = true, Age = 15.9, Gender ='F',
			Description = "retinopathy of prematurity (OS distinguishes hand motion, OD perception " +
									"at 10 cm)"},
			new Participant {ID = "208_VI", VisualImpairment = true, Age = 16.2, Gender ='M',
			Description = "sequelae of retinopathy of prematurit, total retinal detachment, " +
									"aniridia, congenital cataract, amblyopia (severe), fixation nystagmus " +
			                "(OD: no light perception, OS VA= 0.2)"},
			new Participant {ID = "209_VI", VisualImpairment = true, Age = 14.5, Gender ='M',
			Description = "hypermetropic astigmatism, severe amblyopia, paralytic strabismus (OD VA=0.033, OS VA= 0.033)"},
			new Participant {ID = "210_VI", VisualImpairment = true, Age = 15.3, Gender ='F',
			Description = "hypermetropic astigmatism, severe amblyopia, paralytic strabismus (OD VA=0.033, OS VA= 0.033)"},

			// Sighted participants (no description available)
			new Participant { ID = "001", VisualImpairment = false, Age = 22.1, Gender = 'F', Description = ""},
			new Participant { ID = "002", VisualImpairment = false, Age = 22, Gender = 'F', Description = "" },
			new Participant { ID = "003", VisualImpairment = false, Age = 21.4, Gender = 'F', Description = "" },
			new Participant { ID = "004", VisualImpairment = false, Age = 21.4, Gender = 'F', Description = "" },
			new Participant { ID = "005", VisualImpairment = false, Age = 19.8, Gender = 'F', Description = ""},
			new Participant { ID = "006", VisualImpairment = false, Age = 25.1, Gender = 'M', Description = "" },
			new Participant { ID = "007", VisualImpairment = false, Age = 18.5, Gender = 'F', Description = "" },
			new Participant { ID = "008", VisualImpairment = false, Age = 19.9, Gender = 'M', Description = "" },
			new Participant { ID = "009", VisualImpairment = false, Age = 20, Gender = 'F', Description = "" },
			new Participant { ID = "010", VisualImpairment = false, Age = 20, Gender = 'M', Description = ""},
			new Participant { ID = "011", VisualImpairment = false, Age = 19.7, Gender = 'M', Description = "" },
			new Participant {ID = "012", VisualImpairment = false, Age = 43, Gender = 'F', Description = "" },
			new Participant {ID = "013", VisualImpairment = false, Age = 41.9, Gender = 'M', Description = "" },
			new Participant {ID = "014", VisualImpairment = false, Age = 39.7, Gender = 'F', Description = "" },
			new Participant {ID = "015", VisualImpairment = false, Age = 40.8, Gender = 'M', Description = ""},
			new Participant {ID = "016", VisualImpairment = false, Age = 40, Gender = 'M', Description = "" },
			new Participant {ID = "017", VisualImpairment = false, Age = 36.3, Gender = 'M', Description = ""},
			new Participant {ID = "018", VisualImpairment = false, Age = 47.5, Gender = 'F', Description = "" },
			new Participant {ID = "021", VisualImpairment = false, Age = 50.6, Gender = 'M', Description = "" },
			new Participant {ID = "115", VisualImpairment = false, Age = 19.7, Gender = 'F', Description = "" },
			new Participant {ID = "119", VisualImpairment = false, Age = 41.2, Gender = 'F', Description = "" },
			new Participant {ID = "123", VisualImpairment = false, Age = 22.9, Gender = 'F', Description = "" },
			new Participant {ID = "301", VisualImpairment = false, Age = 21.6, Gender = 'F', Description = "" },
			new Participant {ID = "302", VisualImpairment = false, Age = 21.9, Gender = 'F', Description = "" },
			new Participant {ID = "303", VisualImpairment = false, Age = 22.8, Gender = 'M', Description = "" },
			new Participant {ID = "304", VisualImpairment = false, Age = 21.3, Gender = 'M', Description = ""},
			new Participant {ID = "305", VisualImpairment = false, Age = 39.2, Gender = 'F', Description = "" }

		};

		/// <summary>
		/// This is a value type, so the LINQ lambdas below work on copies. Age is a double so the
		/// group means keep fractional years.
		/// </summary>
		private struct Participant
		{
			public string ID;
			public bool VisualImpairment;
			public double Age;
			public char Gender;
			public string Description;
		}

		/// <summary>
		/// This is the expected number of samples per gesture type. With 12 types, a participant
		/// counts as complete at 10 × 12 = 120 samples.
		/// </summary>
		private const int MAX_NUMBER_OF_SAMPLES_PER_GESTURE_TYPE = 10;

		/// <summary>
		/// Returns false only for the four names down, up, left and right. A type with one of those
		/// names in gestureTypes would be skipped even if its file exists.
		/// </summary>
		static bool IsSymbolicGesture(string gestureType)
		{
			return gestureType != "down" && gestureType != "up" && gestureType != "left" && gestureType != "right";
		}

		/// <summary>
		/// Main makes two passes: first statistics taken straight from the participants table, then
		/// a file scan per participant that fills total.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Console.WriteLine("=====================================");
			Console.WriteLine("Dataset summary");
			Console.WriteLine("=====================================");
			// Length counts rows from both groups.
			Console.Write("Number of participants: {0}, ", participants.Length);
			Console.WriteLine("of which {0} participants with visual impairments",
				participants.Where(p => p.VisualImpairment).Count());
			// Only 'M' and 'F' are counted. A row with any other Gender character would make these
			// two numbers add up to less than the participant count.
			Console.WriteLine("Gender: {0} males and {1} females",
				participants.Where(p => p.Gender =='M').Count(),
				participants.Where(p => p.Gender == 'F').Count());

			// Average throws InvalidOperationException on an empty sequence, so each group needs
			// at least one row. The .0 format prints one decimal place, e.g. a mean of 30.27
			// prints as 30.3.
			Console.WriteLine("Mean age {0:.0} years for participants with visual impairments and {1:.0} years for participants without visual impairments.",
				participants.Where(p => p.VisualImpairment).Average(p => p.Age),
				participants.Where(p => !p.VisualImpairment).Average(p => p.Age));

			Console.WriteLine();
			// These are sample counters per group: index 0 for visually impaired participants and
			// index 1 for sighted ones. They are filled inside the loop and read only after it.
			int[] total = new int[2];
			foreach (Participant p in participants)
			{
				Console.Write("reading data for p.ID# {0,-4} ...", p.ID);
				// Holds one array per file actually read, so it has fewer than 12 entries when
				// files are missing.
				List<Gesture[]> gesturesPerType = new List<Gesture[]>();
				foreach (string gestureType in gestureTypes)
				{
					// Path is Dataset/<ID>/<type>.xml relative to the working directory, with the
					// platform's separator; a missing file simply adds no samples.
					string filename = Path.Combine(datasetFolder, p.ID, gestureType + ".xml");
					if (File.Exists(filename))
					{
						// Recovers the type from the path, e.g. Dataset/001/circle.xml gives
						// circle, which is the same string as gestureType.
						string gestureName = Path.GetFileNameWithoutExtension(filename);
						if (IsSymbolicGesture(gestureName))
						{
							// Read returns an empty array if the file has vanished since the
							// Exists check, so that case adds zero instead of failing.
							Gesture[] g = GestureIO.Read(filename);
							gesturesPerType.Add(g);
							// The ternary picks the bucket: a visually impaired participant adds
							// to total[0], and everyone else adds to total[1].
							total[p.VisualImpairment?0:1] += g.Length;
						}
					}
				}
				// N counts gestures, not files. A file with more than 10 gestures pushes N past
				// the per-type cap, so the rate can exceed 100%.
				int N = gesturesPerType.Sum(g => g.Length);
				// The rate is N / (10 × 12) × 100, e.g. N = 90 gives 90 × 100.0 / 10 / 12 = 75.0%.
				// The 100.0 forces floating-point division, so N = 5 shows 4.2 instead of 0. The
				// .0 format drops the leading zero below 1, so N = 1 shows .8.
				Console.WriteLine(" {0,3} samples (completion rate: {1:.0}%)", N, N*100.0/MAX_NUMBER_OF_SAMPLES_PER_GESTURE_TYPE/gestureTypes.Length);
			}

			Console.WriteLine();
			// Adds both buckets, so only samples from files that passed the Exists and
			// IsSymbolicGesture checks are included.
			Console.WriteLine("Total: {0} gesture samples, of which {1} from participants with visual impairments.", total[0]+total[1], total[0]);
			Console.WriteLine();
			// Blocks until a character is read from standard input, which keeps the console open
			// after the report.
			Console.Read();
		}
	}
}

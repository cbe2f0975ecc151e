/*
 * Guesses a gender from a first name by looking it up in a case-insensitive table, which the
 * static constructor fills once from space-separated name lists. Guess trims the name and keeps
 * the part before the first space or hyphen. It returns that part's table entry, or Unknown for a
 * blank name or one the table lacks.
 */
using System;
using System.Collections.Generic;

namespace Belvinix.Client.Modules.PatientModule.Services
{
    /// <summary>
    /// The answer of <see cref="GenderGuess"/>: a name of either gender is Andy, an unlisted one
    /// Unknown.
    /// </summary>
    public enum GenderGuessResult
    {
        /// <summary>
        /// Unknown is the first member and so the enum's default value, which means an unset result
        /// also reads as Unknown.
        /// </summary>
        Unknown,
        Andy,
        Female,
        MostlyFemale,
        Male,
        MostlyMale
    }

    /// <summary>
    /// Guesses the gender from a first name with a table of the first names common in the German,
    /// French and Italian parts of Switzerland. Of a double name ("Hans-Peter", "Anna Maria")
    /// the first part decides.
    /// </summary>
    public static class GenderGuess
    {
        /// <summary>
        /// Ordinal ignore-case lets "ANNA" and "anna" find "Anna". Accented and unaccented
        /// spellings stay distinct keys, so "Francois" does not match "François".
        /// </summary>
        private static readonly Dictionary<string, GenderGuessResult> Names =
            new Dictionary<string, GenderGuessResult>(StringComparer.OrdinalIgnoreCase);

        static GenderGuess()
        {
            Add(GenderGuessResult.Female,
                "Anna Anne Annemarie Anita Alice Alexandra Angela Angelika Antonia Astrid Barbara Beatrice Beatrix " +
                "Bettina Brigitte Carla Carmen Caroline Catherine Chantal Charlotte Christa Christina Christine " +
                "Claudia Clara Corinne Cornelia Daniela Denise Doris Edith Elena Elisabeth Elsa Emma Erika Esther " +
                "Eva Fabienne Francesca Françoise Franziska Gabriela Gabrielle Gertrud Giulia Hanna Hannah Heidi " +
                "Helen Helena Ingrid Irene Isabelle Jacqueline Jana Janine Jasmin Jeanne Johanna Josiane Judith Julia " +
                "Karin Katharina Laura Lea Lena Lina Linda Lisa Louise Lucia Luisa Madeleine Manuela Margrit Maria " +
                "Marianne Marie Marina Marlies Martha Martina Mia Michèle Monika Monique Nadia Nadine Natalie " +
                "Nathalie Nicole Nina Paola Patricia Petra Regula Renate Rita Rosa Rosmarie Ruth Sabine Sandra Sara " +
                "Sarah Silvia Sofia Sonja Sophie Stefanie Susanne Sylvie Tanja Theresia Ursula Valentina Valérie " +
                "Vera Verena Veronika Yvonne");
            Add(GenderGuessResult.Male,
                "Adrian Alain Albert Alessandro Alexander Alfred Alois Andreas André Anton Antonio Armin Beat Benjamin " +
                "Bernhard Bruno Carlo Christian Christoph Claudio Daniel Daniele David Dominik Edgar Emil Eric Erich " +
                "Ernst Fabian Felix Filippo Florian Francesco François Franz Fritz Georg Georges Gerhard Giovanni " +
                "Giuseppe Gregor Hans Heinz Hugo Jakob Jan Jean Jonas Josef Joseph Jürg Karl Kurt Lars Laurent Leon " +
                "Livio Lorenzo Luca Lukas Marc Marcel Marco Mario Markus Martin Matteo Matthias Max Michael Nicolas " +
                "Niklaus Noah Oliver Oscar Oskar Otto Pascal Patrick Paul Peter Philipp Pierre Pietro Rafael Ralph " +
                "Reto Richard Robert Roger Roland Roman Rudolf Samuel Sandro Sebastian Simon Stefan Stephan Thomas " +
                "Tobias Urs Walter Werner Willi Yves");
            // The small lists are added after the two main ones. Because Add overwrites, a name
            // listed twice takes the category added last.
            Add(GenderGuessResult.MostlyFemale, "Camille Simone");
            Add(GenderGuessResult.MostlyMale, "Claude Gabriele Michele Nicola Robin Sascha");
            Add(GenderGuessResult.Andy, "Alex Andrea Dominique Kim");
        }

        public static GenderGuessResult Guess(string firstName)
        {
            if (string.IsNullOrWhiteSpace(firstName))
                return GenderGuessResult.Unknown;

            GenderGuessResult result;
            // Split with no count splits at every separator, so "Hans-Peter Muster" yields "Hans".
            // A leading hyphen, as in "-Anna", gives an empty first part and therefore Unknown.
            var name = firstName.Trim().Split(' ', '-')[0];
            return Names.TryGetValue(name, out result) ? result : GenderGuessResult.Unknown;
        }

        private static void Add(GenderGuessResult result, string names)
        {
            // Names are separated by single spaces only. The indexer assignment replaces an
            // existing entry where Dictionary.Add would throw.
            foreach (var name in names.Split(' '))
                Names[name] = result;
        }
    }
}

/*
 * Fills a text template one bracketed placeholder at a time and keeps the result as a working copy
 * in the Bitacora temp folder. Each SetFileData call reads that working copy if it exists, or else
 * the template, replaces one tag and writes the whole text back. Because of this, successive calls
 * accumulate their replacements. CopyFile exports the working copy, and ResetNewFile deletes it so
 * the next fill starts again from the template.
 */
using System;
using System.IO;
using System.Text;

namespace DownloadCfdi.Bitacora
{
    public static class BitacoraWriter
    {
        /// <summary>
        /// The same file name is used for the template, read relative to the current directory, and
        /// for the working copy in the temp folder.
        /// </summary>
        static string _bitacoraBase = "bitacorabase.txt";

        public static void SetFileData(string tag, string value)
        {
            /* Inicializar el archivo */
            string baseFile = string.Empty;

            // When a working copy exists, its partly filled text is reused, so replacements made
            // by earlier calls persist.
            if(File.Exists(BitacoraFile.GetTempDirectory() + @"\" + _bitacoraBase))
            {
                baseFile = File.ReadAllText(BitacoraFile.GetTempDirectory() + @"\" + _bitacoraBase, Encoding.UTF8);
            }else
            {
                // On the first call after a reset, this reads the unfilled template from the
                // process's current directory; File.ReadAllText throws FileNotFoundException if it
                // is not there.
                baseFile = File.ReadAllText(_bitacoraBase, Encoding.UTF8);
            }

            // For every tag, a null or empty value becomes this fixed text, so a placeholder is
            // never replaced by nothing.
            if (string.IsNullOrEmpty(value))
            {
                value = "Sin ADD seleccionado";
            }

            /* Todos los tags soportados */
            switch (tag)
            {
                // Each case replaces every occurrence of the tag wrapped in square brackets. For
                // example, tag "totalcfdi" with value "12" turns "[totalcfdi]" into "12". After
                // that the placeholder is gone, so a later call with the same tag changes nothing.
                case "xmlversion":
                    baseFile = baseFile.Replace("[xmlversion]", value);
                    break;
                case "componentesversion":
                    baseFile = baseFile.Replace("[componentesversion]", value);
                    break;
                case "indiceADD":
                    baseFile = baseFile.Replace("[indiceADD]", value);
                    break;
                case "rfcdescarga":
                    baseFile = baseFile.Replace("[rfcdescarga]", value);
                    break;
                case "fechainicioproceso":
                    baseFile = baseFile.Replace("[fechainicioproceso]", value);
                    break;
                case "tipodocumento":
                    baseFile = baseFile.Replace("[tipodocumento]", value);
                    break;
                case "estatusdocumentos":
                    baseFile = baseFile.Replace("[estatusdocumentos]", value);
                    break;
                case "periodoconsulta":
                    baseFile = baseFile.Replace("[periodoconsulta]", value);
                    break;
                case "totalcfdi":
                    baseFile = baseFile.Replace("[totalcfdi]", value);
                    break;
                case "cfdidescargados":
                    baseFile = baseFile.Replace("[cfdidescargados]", value);
                    break;
                case "cfdirecibidos":
                    baseFile = baseFile.Replace("[cfdirecibidos]", value);
                    break;
                case "cfdiadderror":
                    baseFile = baseFile.Replace("[cfdiadderror]", value);
                    break;
                case "cfdiaddagregados":
                    baseFile = baseFile.Replace("[cfdiaddagregados]", value);
                    break;
                // Both the tag and its placeholder are spelled cdfiaddnew, so callers must pass
                // exactly that spelling.
                case "cdfiaddnew":
                    baseFile = baseFile.Replace("[cdfiaddnew]", value);
                    break;
                case "cfdiaddupdate":
                    baseFile = baseFile.Replace("[cfdiaddupdate]", value);
                    break;
                case "cfdirecibidoscanceldetalle":
                    baseFile = baseFile.Replace("[cfdirecibidoscanceldetalle]", value);
                    break;
                case "cfdiadderrordetalle":
                    baseFile = baseFile.Replace("[cfdiadderrordetalle]", value);
                    break;
                case "cfdiaddupdatedetalle":
                    baseFile = baseFile.Replace("[cfdiaddupdatedetalle]", value);
                    break;
                case "cfdiaddexists":
                    baseFile = baseFile.Replace("[cfdiaddexists]", value);
                    break;
                case "cfdiaddnosend":
                    baseFile = baseFile.Replace("[cfdiaddnosend]", value);
                    break;
                case "totalcfdirecibidoscanceldetalle":
                    baseFile = baseFile.Replace("[totalcfdirecibidoscanceldetalle]", value);
                    break;
                case "totalcfdiadderrordetalle":
                    baseFile = baseFile.Replace("[totalcfdiadderrordetalle]", value);
                    break;
                case "totalcfdiaddupdatedetalle":
                    baseFile = baseFile.Replace("[totalcfdiaddupdatedetalle]", value);
                    break;
                case "cfdilocal":
                    baseFile = baseFile.Replace("[cfdilocal]", value);
                    break;
                case "metododescarga":
                    baseFile = baseFile.Replace("[metododescarga]", value);
                    break;
                // An unknown tag leaves the text unchanged, but the file is still rewritten below,
                // which also creates the working copy on a first call.
                default:
                    break;
            }

            var path = BitacoraFile.GetTempDirectory() + @"\" + _bitacoraBase;
            // The whole text is rewritten on each call, so concurrent calls could lose each
            // other's replacements.
            File.WriteAllText(path, baseFile, Encoding.UTF8);
        }

        public static void CopyFile(string newPath)
        {
            // Overwrites newPath if it already exists, and the working copy is kept. File.Copy
            // throws FileNotFoundException if SetFileData has never run since the last reset.
            File.Copy(BitacoraFile.GetTempDirectory() + @"\" + _bitacoraBase, newPath, true);
        }

        public static void ResetNewFile()
        {
            // File.Delete does not throw when the working copy is already absent.
            File.Delete(BitacoraFile.GetTempDirectory() + @"\" + _bitacoraBase);
        }
    }
}

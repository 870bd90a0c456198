/*
 * Lets the user pick local XML files, converts them with ADDManager and serializes the resulting
 * documents to a file in ADDManager's temp directory, reporting the outcome as an
 * ExecuteProcessResult. A wait form tracks progress through a callback passed to the conversion.
 * The finally block closes the wait form whether or not the run succeeds. Any exception is reduced
 * to a message box. The caller learns of success only through reloadPage, which is true once at
 * least one selected file existed and the conversion and write finished.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DownloadCfdi.ADD;
using DownloadCfdi.ADD.Utilities;
using DownloadCfdi.Bitacora;
using DownloadCfdi.UserInterface;
using SATScrapper.Common;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DownloadCfdi.WF.ExecuteProcess.Abstract
{
    public abstract class AOpenFiles
    {
        internal Entities.ExecuteProcessResult OpenSelectedFiles(string initialPath, string fileNameSelectedPath, 
                                                             int typeDoc)
        {
            // These defaults are returned on cancel or on any exception: received-receptor type
            // and no reload. typeDocuments becomes typeDoc only after a completed run.
            var processResult = new Entities.ExecuteProcessResult
                                {
                                    typeDocuments = (int)Common.Constants.DocumentsType.ReceptorRecibidos,
                                    reloadPage = false
                                };
            WaitForm waitForm = null;

            try
            {
                var openFileDialog = new OpenFileDialog {Multiselect = true, Filter = "XML Files (*.xml)|*.xml"};

                if (Directory.Exists(initialPath))
                    openFileDialog.InitialDirectory = initialPath;

                var versionExe = Assembly.GetEntryAssembly().GetName().Version.ToString();
                BitacoraWriter.SetFileData("xmlversion", versionExe);

                var filesPath = new List<string>();
                var aManager = new ADDManager {DocumentsType = typeDoc};
                var tempDir = aManager.GetTempDirectory();

                // Cancelling returns the defaults before any file is touched, though by then the
                // version has already been logged and the temp directory fetched.
                if (openFileDialog.ShowDialog() != DialogResult.OK) return processResult;

                openFileDialog.FileNames.ToList().ForEach(filename =>
                {
                    if (File.Exists(filename))
                        filesPath.Add(filename);
                });

                // The two parts are joined without a separator, so either the temp directory must
                // end with one or fileNameSelectedPath must begin with one.
                var fileResult = tempDir + fileNameSelectedPath;
                // The previous result file is removed before the new run. A failed delete is
                // ignored, so the run goes on.
                try
                {
                    if (File.Exists(fileResult))
                        File.Delete(fileResult);
                }
                catch
                {
                    // ignored
                }

                waitForm = new WaitForm();
                waitForm.lblTitle.Text = $@"Procesando {filesPath.Count} comprobantes desde ruta local";
                waitForm.ShowProgress(filesPath.Count);
                // Pumps pending messages so the wait form paints before the conversion blocks the
                // UI thread.
                Application.DoEvents();

                BitacoraWriter.SetFileData("cfdilocal", filesPath.Count.ToString());

                // With zero existing files nothing is written and reloadPage stays false.
                if (filesPath.Count > 0)
                {
                    var documents = new ADDManager().ConvertXMLToDocuments(filesPath, () => waitForm.Step());
                    Serializer.SerializeObjectToFile(documents, fileResult);
                }

                processResult.typeDocuments = typeDoc;
                processResult.reloadPage = filesPath.Count > 0;
            }
            catch (System.Exception)
            {
                MessageBox.Show(@"Ocurrio un error a leer los archivos seleccionados.");
            }
            finally
            {
                waitForm?.Close();
            }

            return processResult;
        }
    }
}

// Stand-in for DebenuPDFLibraryDLL1016.PDFLibrary, a Windows PDF library that can't be had here.
// Only the members the program calls, done with PDFsharp; the replacement has no vendor
// licensing, so it is always loaded and unlocked.
using System;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1016
{
    public class PDFLibrary
    {
        private readonly Dictionary<int, PdfDocument> documents = new Dictionary<int, PdfDocument>();
        private readonly Dictionary<string, List<string>> fileLists = new Dictionary<string, List<string>>();
        private int nextId = 1;
        private int selected;

        /// <summary>The path of the vendor's DLL; the replacement needs none.</summary>
        public PDFLibrary(string dllFileName)
        {
        }

        public bool LibraryLoaded()
        {
            return true;
        }

        public int UnlockKey(string licenseKey)
        {
            return 1;
        }

        public int Unlocked()
        {
            return 1;
        }

        /// <summary>Loads the file as the selected document. 1 on success, 0 on failure.</summary>
        public int LoadFromFile(string fileName, string password)
        {
            try
            {
                documents[nextId] = PdfReader.Open(fileName, password, PdfDocumentOpenMode.Import);
                selected = nextId++;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int SelectedDocument()
        {
            return selected;
        }

        /// <summary>Pages of the selected document, 0 when none is selected.</summary>
        public int PageCount()
        {
            PdfDocument document;
            return documents.TryGetValue(selected, out document) ? document.PageCount : 0;
        }

        public int RemoveDocument(int documentId)
        {
            if (!documents.Remove(documentId))
                return 0;
            if (selected == documentId)
                selected = 0;
            return 1;
        }

        /// <summary>
        /// Writes the pages of rangeList ("3", "1-4", "1,3,5-7") of the input file to a new file.
        /// 1 on success, 0 on failure.
        /// </summary>
        public int ExtractFilePages(string inputFileName, string password, string outputFileName, string rangeList)
        {
            try
            {
                PdfDocument input = PdfReader.Open(inputFileName, password, PdfDocumentOpenMode.Import);
                PdfDocument output = new PdfDocument();
                foreach (string range in rangeList.Split(','))
                {
                    string[] ends = range.Split('-');
                    int first = Convert.ToInt32(ends[0]), last = Convert.ToInt32(ends[ends.Length - 1]);
                    for (int page = first; page <= last; page++)
                        output.AddPage(input.Pages[page - 1]);
                }
                output.Save(outputFileName);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Adds a file to the named list. Merging a list does not empty it.</summary>
        public int AddToFileList(string listName, string fileName)
        {
            if (!fileLists.ContainsKey(listName))
                fileLists[listName] = new List<string>();
            fileLists[listName].Add(fileName);
            return fileLists[listName].Count;
        }

        /// <summary>Writes the pages of the named list's files, in the order added, into one file. 1 on success, 0 on failure.</summary>
        public int MergeFileList(string listName, string outputFileName)
        {
            List<string> files;
            if (!fileLists.TryGetValue(listName, out files) || files.Count == 0)
                return 0;
            try
            {
                PdfDocument output = new PdfDocument();
                foreach (string file in files)
                    foreach (PdfPage page in PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages)
                        output.AddPage(page);
                output.Save(outputFileName);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}

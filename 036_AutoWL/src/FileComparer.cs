/*
 * Orders file paths by one FileInfo property chosen at construction: name, one of three
 * timestamps, or size. Because Compare is implemented explicitly, instances are used through
 * IComparer<string>, for example when passed to a List or Array sort.
 */
namespace AutoWL {
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;

  /// <summary>
  /// Файловый компаратор.
  /// </summary>
  public class FileComparer : IComparer<string> {
    /// <summary>
    /// Stored as int and matched against enum values cast to int.
    /// </summary>
    private int _compareBy;

    /// <summary>
    /// Критерий сравнения файлов.
    /// </summary>
    public enum CompareBy {
      /// <summary>
      /// Name
      /// </summary>
      Name = 0,

      /// <summary>
      /// LastWriteTime
      /// </summary>
      LastWriteTime = 1,

      /// <summary>
      /// CreationTime
      /// </summary>
      CreationTime = 2,

      /// <summary>
      /// LastAccessTime
      /// </summary>
      LastAccessTime = 3,

      /// <summary>
      /// FileSize
      /// </summary>
      FileSize = 4,
    }

    /// <summary>
    /// Initializes a new instance of the <see cref = "AutoWL.FileComparer"/> class.
    /// </summary>
    public FileComparer() {
      // Without an argument, files are compared by name.
      this._compareBy = (int)CompareBy.Name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref = "AutoWL.FileComparer"/> class.
    /// </summary>
    /// <param name="compareBy">The compare by.</param>
    public FileComparer(FileComparer.CompareBy compareBy) {
      this._compareBy = (int)compareBy;
    }

    /// <summary>
    /// Сравнивает два файла по заданному критерию.
    /// </summary>
    /// <param name="x">X</param>
    /// <param name="y">Y</param>
    /// <returns>
    /// Результат сравнения: меньше нуля, ноль или больше нуля.
    /// </returns>
    int IComparer<string>.Compare(string x, string y) {
      int nCompareResult = 0;

      // A new FileInfo is made on every comparison, so file-system data is fetched again each
      // time. Length throws for a file that does not exist, so size ordering needs existing files.
      FileInfo file1 = new FileInfo(x);
      FileInfo file2 = new FileInfo(y);

      switch(this._compareBy) {
        case (int)CompareBy.LastWriteTime:
            nCompareResult = System.DateTime.Compare(file1.LastWriteTime, file2.LastWriteTime);
            break;
        case (int)CompareBy.CreationTime:
            nCompareResult = System.DateTime.Compare(file1.CreationTime, file2.CreationTime);
            break;
        case (int)CompareBy.LastAccessTime:
            nCompareResult = System.DateTime.Compare(file1.LastAccessTime, file2.LastAccessTime);
            break;
        case (int)CompareBy.FileSize:
            nCompareResult = file1.Length.CompareTo(file2.Length);
            break;
        // Any value outside the enum falls through to name ordering.
        default:
        case (int)CompareBy.Name:
            // Only the file name is compared, not the folder, case-insensitively under the current
            // culture. Files with the same name in different folders compare as equal.
            nCompareResult = (new CaseInsensitiveComparer()).Compare(file1.Name, file2.Name);
            break;
      }

      return nCompareResult;
    }

  }
}

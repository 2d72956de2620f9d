/*
 * Persian captions for a student's sex, grade and field of study.
 */
namespace ZalteZo
{
    public partial class Person
    {
        private const string sexTitleDB = "جنسیت دانش آموز";
        private const string gradeTitleDB = "پایه تحصیلی دانش آموز";
        private const string lessonTitleDB = "رشته تحصیلی دانش آموز";
    }
}

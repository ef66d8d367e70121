namespace WpfControls.Properties {
    using System;
    
    
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WpfControls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявители.
        /// </summary>
        public static string Applicants {
            get {
                return ResourceManager.GetString("Applicants", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Авто.
        /// </summary>
        public static string Auto {
            get {
                return ResourceManager.GetString("Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отменяет все операции с объектом..
        /// </summary>
        public static string CancelActions_F1 {
            get {
                return ResourceManager.GetString("CancelActions_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция с базой данных прервана..
        /// </summary>
        public static string CancelDescription {
            get {
                return ResourceManager.GetString("CancelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог &quot;{0}&quot; уже существует на сервере, в базе данных &quot;{1}&quot;..
        /// </summary>
        public static string CatalogAlreadyExist_F1 {
            get {
                return ResourceManager.GetString("CatalogAlreadyExist_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог содержит данные другой модели данных..
        /// </summary>
        public static string CatalogContainsDataOfAnotherDataModel_F1 {
            get {
                return ResourceManager.GetString("CatalogContainsDataOfAnotherDataModel_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка: Каталог &lt;b&gt;{0}&lt;/b&gt; содержит данные более ранней версии, чем E.V.O. Каталоги раннего выпуска должны быть обновлены с помощью вспомогательной программы Обновление каталога..
        /// </summary>
        public static string CatalogHaveVersionEarlyThanProgram_F1 {
            get {
                return ResourceManager.GetString("CatalogHaveVersionEarlyThanProgram_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог {0} содержит данные более раннего выпуска, чем E.V.O. Выполняется автоматическое обновление.
        ///
        ///Чтобы избежать этого процесса, необходимо обновить каталоги с помощью утилиты &lt;b&gt;CatalogUpdate&lt;/b&gt;..
        /// </summary>
        public static string CatalogHaveVersionEarlyThanProgramUpdate_F1 {
            get {
                return ResourceManager.GetString("CatalogHaveVersionEarlyThanProgramUpdate_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог содержит данные более поздней версии, чем E.V.O. Последняя версия E.V.O. будет обновлена ({0})..
        /// </summary>
        public static string CatalogHaveVersionLaterThanProgram_F1 {
            get {
                return ResourceManager.GetString("CatalogHaveVersionLaterThanProgram_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя каталога не задано.
        /// </summary>
        public static string CatalogNameIsNotSet {
            get {
                return ResourceManager.GetString("CatalogNameIsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог &lt;b&gt;&quot;{0}&quot;&lt;/b&gt; не найден на сервере..
        /// </summary>
        public static string CatalogueDoesNotExist_F1 {
            get {
                return ResourceManager.GetString("CatalogueDoesNotExist_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Название Каталога.
        /// </summary>
        public static string CatalogueName {
            get {
                return ResourceManager.GetString("CatalogueName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор действия.
        /// </summary>
        public static string ChooseAction {
            get {
                return ResourceManager.GetString("ChooseAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сравнение значений свойств ....
        /// </summary>
        public static string ComparisonOfProperties {
            get {
                return ResourceManager.GetString("ComparisonOfProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение не может быть опробовано. Базы данных не созданы, пока вы не нажмете &quot;Далее&quot;..
        /// </summary>
        public static string ConnectionCannotTested {
            get {
                return ResourceManager.GetString("ConnectionCannotTested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключиться к имеющимся.
        /// </summary>
        public static string ConnectToExisting {
            get {
                return ResourceManager.GetString("ConnectToExisting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное или смешанное имя компьютера, на котором находятся имеющиеся базы данных..
        /// </summary>
        public static string ConnectToExistingDesc {
            get {
                return ResourceManager.GetString("ConnectToExistingDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подлкючение к серверу.
        /// </summary>
        public static string ConnectToServer {
            get {
                return ResourceManager.GetString("ConnectToServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продолжить.
        /// </summary>
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать каталог на основе примера.
        /// </summary>
        public static string CreateExample {
            get {
                return ResourceManager.GetString("CreateExample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное или смешанное имя компьютера, на котором расположены демонстрационные базы данных..
        /// </summary>
        public static string CreateExampleDesc {
            get {
                return ResourceManager.GetString("CreateExampleDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать.
        /// </summary>
        public static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать новую базу данных.
        /// </summary>
        public static string CreateNewDB {
            get {
                return ResourceManager.GetString("CreateNewDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полное или смешанное имя компьютера, на котором находятся новые базы данных..
        /// </summary>
        public static string CreateNewDBDesc {
            get {
                return ResourceManager.GetString("CreateNewDBDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новые базы данных будут созданы на выбранном сервере. После создания соединение будет автоматически замещено..
        /// </summary>
        public static string CreateNewDescription {
            get {
                return ResourceManager.GetString("CreateNewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание базы данных &quot;{0}&quot;.
        /// </summary>
        public static string CreatingNewDB {
            get {
                return ResourceManager.GetString("CreatingNewDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройка базы данных.
        /// </summary>
        public static string DatabaseDeployment {
            get {
                return ResourceManager.GetString("DatabaseDeployment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Развертывание прервано. Некоторые таблицы не были созданы..
        /// </summary>
        public static string DeploymentModelInterrupted {
            get {
                return ResourceManager.GetString("DeploymentModelInterrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при вставке объекта в таблицу &quot;Объекты&quot;. Объект не будет вставлен..
        /// </summary>
        public static string ExportRecapProblemMessage {
            get {
                return ResourceManager.GetString("ExportRecapProblemMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Во время процесса возникла критическая ошибка, которая может затронуть базу данных. Ошибка записана в базу данных..
        /// </summary>
        public static string HandledCriticalError {
            get {
                return ResourceManager.GetString("HandledCriticalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Одна (или более) из операций BulkCopy генерировала неподдерживаемый из автовыходом путь к критической ошибке SQLBulkCopy. Пожалуйста, повторделажется import любые спорные объекты немедленно. Оригинал Ошибка сообщить: {0}.
        /// </summary>
        public static string HandledCriticalErrorRepeated {
            get {
                return ResourceManager.GetString("HandledCriticalErrorRepeated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импортированный объект.
        /// </summary>
        public static string ImportedObject {
            get {
                return ResourceManager.GetString("ImportedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход на сервер.
        /// </summary>
        public static string LogonOnTheServer {
            get {
                return ResourceManager.GetString("LogonOnTheServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соответствие.
        /// </summary>
        public static string Match {
            get {
                return ResourceManager.GetString("Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соответствующий объект.
        /// </summary>
        public static string MatchedObject {
            get {
                return ResourceManager.GetString("MatchedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект из существующих в базе:.
        /// </summary>
        public static string MatchingDescription {
            get {
                return ResourceManager.GetString("MatchingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сравнение объектов ....
        /// </summary>
        public static string MatchingObjects {
            get {
                return ResourceManager.GetString("MatchingObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Совпадение, %.
        /// </summary>
        public static string MatchPerc {
            get {
                return ResourceManager.GetString("MatchPerc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект не выбран........
        /// </summary>
        public static string NoObjectSelected {
            get {
                return ResourceManager.GetString("NoObjectSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет выбора.
        /// </summary>
        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект.
        /// </summary>
        public static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Хорошо.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция не завершена.
        /// </summary>
        public static string OperationNotCompleted {
            get {
                return ResourceManager.GetString("OperationNotCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операция успешно завершена.
        /// </summary>
        public static string OperationWasCompletedSuccessfully {
            get {
                return ResourceManager.GetString("OperationWasCompletedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перезаписать каталог.
        /// </summary>
        public static string OverrideCatalog {
            get {
                return ResourceManager.GetString("OverrideCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль.
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка: программа не настроена на на любую базу данных. Параметры базы данных могли быть повреждены..
        /// </summary>
        public static string PogramIsNotConfiguredToDataBase_F1 {
            get {
                return ResourceManager.GetString("PogramIsNotConfiguredToDataBase_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сравнение значений свойств.
        /// </summary>
        public static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет свойства &lt;b&gt;{0}&lt;/b&gt; в элементе типа &lt;b&gt;{1}&lt;/b&gt;..
        /// </summary>
        public static string PropertyNotFound_F2 {
            get {
                return ResourceManager.GetString("PropertyNotFound_F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Восстановить макет по умолчанию.
        /// </summary>
        public static string RestoreDefaultLayout {
            get {
                return ResourceManager.GetString("RestoreDefaultLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить макет.
        /// </summary>
        public static string SaveLayout {
            get {
                return ResourceManager.GetString("SaveLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить мой пароль.
        /// </summary>
        public static string SaveMyPassword {
            get {
                return ResourceManager.GetString("SaveMyPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масштаб.
        /// </summary>
        public static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор каталога.
        /// </summary>
        public static string SelectCatalogue {
            get {
                return ResourceManager.GetString("SelectCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор или ввод названия базы данных.
        /// </summary>
        public static string SelectOrEnterDBName {
            get {
                return ResourceManager.GetString("SelectOrEnterDBName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя сервера.
        /// </summary>
        public static string ServerName {
            get {
                return ResourceManager.GetString("ServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пропустить.
        /// </summary>
        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Если объект имеет совпадения вы можете заменить его существующим из назначения. Объект не будет скопирован автоматически..
        /// </summary>
        public static string SkipDescription {
            get {
                return ResourceManager.GetString("SkipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение SQL Server.
        /// </summary>
        public static string SQLServerConnectionDialog {
            get {
                return ResourceManager.GetString("SQLServerConnectionDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение с базой данных..
        /// </summary>
        public static string TestConnection {
            get {
                return ResourceManager.GetString("TestConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение с базой данных выполнено успешно..
        /// </summary>
        public static string TestConnectionSucceeded {
            get {
                return ResourceManager.GetString("TestConnectionSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка: {0}.
        /// </summary>
        public static string UnhandlerError_F1 {
            get {
                return ResourceManager.GetString("UnhandlerError_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя пользователя.
        /// </summary>
        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать аутентификацию SQL Server.
        /// </summary>
        public static string UseSQLServerAuthentication {
            get {
                return ResourceManager.GetString("UseSQLServerAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать аутентификацию Windows.
        /// </summary>
        public static string UseWindowsAuthentication {
            get {
                return ResourceManager.GetString("UseWindowsAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение &lt;b&gt;{0}&lt;/b&gt; должно быть внутри</b&gt; {1}&lt;/b&gt;..
        /// </summary>
        public static string ValueMustBeInsideRange_F2 {
            get {
                return ResourceManager.GetString("ValueMustBeInsideRange_F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}

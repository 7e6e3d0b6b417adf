-- The application's SQLite schema: applied by start.sh to a new database file.

CREATE TABLE IF NOT EXISTS [AllowanceMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AllowanceName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Building] (
    [BuildingID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingnName] nvarchar,
    [Address] nvarchar,
    [BuildingLatitude] nvarchar,
    [BuildingLongitude] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Category] (
    [CategoryID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CategoryName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Client] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ClientID] nvarchar,
    [ClientName] nvarchar,
    [PhoneNumber] nvarchar,
    [Fax] nvarchar,
    [Email] nvarchar,
    [Address] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Department] (
    [DepartmentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DepartmentName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Designation] (
    [DesignationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DesignationName] nvarchar
);

CREATE TABLE IF NOT EXISTS [EmployeementType] (
    [EmployeementTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeementTypeName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee] (
    [EmployeeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeNumber] nvarchar,
    [FullName] nvarchar,
    [EmployeementTypeID] int,
    [CategoryID] int,
    [DateofBirth] datetime,
    [Nationality] int,
    [AgencyID] int,
    [MobileNo] nvarchar,
    [Email] nvarchar,
    [ProjectMonitorID] int,
    [DirectRecruitment] bit,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ItemMaster] (
    [ItemID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ItemName] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Location] (
    [LocationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LocationName] nvarchar,
    [Latitude] nvarchar,
    [Longitude] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ManpowerAgency] (
    [AgencyID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AgencyName] nvarchar,
    [PhoneNumber] nvarchar,
    [AltrPhoneNumber] nvarchar,
    [LandNumber] nvarchar,
    [Email] nvarchar,
    [Website] nvarchar,
    [ContactPerson] nvarchar,
    [Local] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime
);

CREATE TABLE IF NOT EXISTS [MenuMainModuleMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [MainModuleName] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuModuleMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [Module_Code] nvarchar,
    [Module_Name] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuScreen] (
    [Screen_Code] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Screen_Name] nvarchar,
    [ControllerName] nvarchar,
    [ActionName] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuScreenMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [Screen_Code] int
);

CREATE TABLE IF NOT EXISTS [MenuScreenAccess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [EmployeeID] int NOT NULL,
    [Screen_Code] int NOT NULL,
    [UserRoleID] int NOT NULL,
    [Status] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Project] (
    [ProjectID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectCode] nvarchar,
    [ProjectName] nvarchar,
    [Location] int,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectType] (
    [ProjectTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Room] (
    [RoomID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoomNumber] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [SampleDocument] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DocumentName] nvarchar,
    [DocumentPath] nvarchar
);

CREATE TABLE IF NOT EXISTS [SYSCODESD] (
    [CODEM_ID] int NOT NULL,
    [CODE_REF] int NOT NULL,
    [DESCRIPTION] nvarchar,
    [EFFECTIVE] bit,
    [CREATED_BY] int,
    [CREATION_DATE] datetime,
    PRIMARY KEY ([CODEM_ID], [CODE_REF])
);

CREATE TABLE IF NOT EXISTS [SYSCODESM] (
    [CODEM_ID] int NOT NULL PRIMARY KEY,
    [DESCRIPTION] nvarchar,
    [CREATED_BY] int,
    [CREATION_DATE] datetime
);

CREATE TABLE IF NOT EXISTS [Supplier] (
    [SupplierID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SupplierName] nvarchar,
    [PhoneNumber] nvarchar,
    [Email] nvarchar,
    [ContactPerson] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [UserRole] (
    [UserRoleID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserRoleName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [User] (
    [UserID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int NOT NULL,
    [UserRoleID] int NOT NULL,
    [UserName] nvarchar,
    [Password] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Vehicle] (
    [VehicleID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [VehicleType] int NOT NULL,
    [VehicleNumber] nvarchar,
    [Capacity] int,
    [DriverID] int,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [WarringCode] (
    [WarringCode] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WarringCodeType] nvarchar,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [WarringLetter] (
    [WarringID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WarringCode] int,
    [EmployeeID] int,
    [WarringDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);
CREATE TABLE IF NOT EXISTS [ApplicantCVRegistration] (
    [ApplicantID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FullName] nvarchar,
    [IqumaID] nvarchar,
    [EmployeementTypeID] int,
    [CategoryID] int,
    [SupplierID] int,
    [Nationality] int,
    [Religion] int,
    [DOB] datetime,
    [Experience] nvarchar,
    [CurrentCompany] nvarchar,
    [CurrentPosition] nvarchar,
    [CurrentSalary] decimal,
    [ExpectedSalary] decimal,
    [MobileNumber] nvarchar,
    [AlternativePhNumb] nvarchar,
    [Email] nvarchar,
    [CV_FilePath] nvarchar,
    [Candi_Photo] nvarchar,
    [Passport_FilePath] nvarchar,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [EmployeeOnBoarding] bit,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantDocumentMaster] (
    [ApplicantDocumentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [SubmitedDocument] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantDocumentDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantDocumentID] int,
    [ApplicantID] int,
    [DocumentTypeID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantPPEKit] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [PPEKitType] int,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantPlantID] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantSafetyOrientation] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [SafetyOrientationDate] datetime,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [DocumentType] (
    [DocumentTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DocumentTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [EmployeeOfferDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [WorkLocation] int,
    [LeaveCycle] int,
    [OfferDate] datetime,
    [OfferExpireDate] datetime,
    [BasicSalary] decimal,
    [TotalAllowance] decimal,
    [TotalSalary] decimal,
    [NoticePeriod] nvarchar,
    [Remarks] nvarchar,
    [OfferIssued] bit,
    [OfferStatus] int,
    [ApprovalBy] nvarchar,
    [ApprovalDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeProjectMonitor] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [ProjectMonitorID] int,
    [MobilizationDate] datetime,
    [DeMobilizationDate] datetime,
    [Status] bit,
    [Remarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee_OfferCheckList] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [AirportTransportRequired] bit,
    [AccomodationRequired] bit,
    [AccomodationType] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [InterviewPlan] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [InterviewTakenBy] nvarchar,
    [InterviewType] int,
    [InterviewDate] datetime,
    [InterviewLocation] nvarchar,
    [Status] int,
    [ApprovalInterviewStatusBy] nvarchar,
    [ApprovalInterviewStatusDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ManpowerRequest] (
    [ManpowerRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [JobTitle] nvarchar,
    [CategoryID] int,
    [ProjectID] int,
    [LocationID] int,
    [NoofPositions] int,
    [EmployeementTypeID] int,
    [RequestDepartment] int,
    [RequestedBy] nvarchar,
    [RequestDate] datetime,
    [ExpectedDate] datetime,
    [ProposedSalary] decimal,
    [RequiredSkills] nvarchar,
    [Reasonfor] nvarchar,
    [DepartmentApprovalStatus] int,
    [DepartmentApprovalBy] nvarchar,
    [DepartmentApprovalDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [PreInterview] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [InterviewTakenBy] nvarchar,
    [InterviewType] int,
    [InterviewDate] datetime,
    [InterviewLocation] nvarchar,
    [Status] int,
    [ClientID] int,
    [ProjectMonitorID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorMaster] (
    [ProjectMonitorID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PurchaseOrderNumber] nvarchar,
    [ProjectID] nvarchar,
    [ProjectName] nvarchar,
    [CustomerID] int,
    [PurchaseOrderValue] decimal,
    [ProjectManager] nvarchar,
    [FinanceManager] nvarchar,
    [SiteCoOrdinater] nvarchar,
    [Project_StartDate] datetime,
    [Project_EndDate] datetime,
    [ActualDate] datetime,
    [ProjectType] int,
    [Location] nvarchar,
    [Latitude] nvarchar,
    [Longitude] nvarchar,
    [Project_Status] int,
    [ExtendProject] bit,
    [ExtendRemarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [RFQ_ManpowerRequest] (
    [RFQ_ManpowerRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeementTypeID] int,
    [ProjectMonitorID] int,
    [AgencyID] int,
    [CategoryID] int,
    [NoOfPositions] int,
    [RequestedBy] nvarchar,
    [RequestDate] datetime,
    [ExpectedDate] datetime,
    [RequiredSkills] nvarchar,
    [SalaryPayType] int,
    [MinSalary] decimal,
    [MaxSalary] decimal,
    [Remarks] nvarchar,
    [RFQ_Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [TravelTicketProcess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [PassportNumber] nvarchar,
    [TicketNumber] nvarchar,
    [FromLocation] nvarchar,
    [ToLocation] nvarchar,
    [ArrivalDate] datetime,
    [PurchasedBy] nvarchar,
    [TravelAgency] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [VisaMedical] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [MedicalCheckupLocation] nvarchar,
    [MedicalCheckupDate] datetime,
    [MedicalStatus] int,
    [Remarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [VisaProcess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [PassportNumber] nvarchar,
    [DateofBirth] datetime,
    [PassportExpiredDate] datetime,
    [VisaType] nvarchar,
    [VisaNumber] nvarchar,
    [Country] nvarchar,
    [VisaAmount] decimal,
    [VisaExpiredDate] datetime,
    [ECRNumber] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime
);
CREATE TABLE IF NOT EXISTS [EmployeeAttendance] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [StartDate] datetime,
    [attStatus] bit,
    [Hours] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeOnBoard] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [JoiningDate] datetime,
    [ArrivalDate] datetime,
    [EmployeeID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee_EndService] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [EndServiceType] int,
    [LastDateWork] datetime,
    [StopSalaryDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeesDcoument] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [DocumentTypeID] int,
    [DocumentPath] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [LeaveRegisteration] (
    [LeaveApplicationNo] int NOT NULL PRIMARY KEY,
    [LeaveTypeID] int,
    [EmployeeID] int,
    [FromDate] datetime,
    [ToDate] datetime,
    [RejoinDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [LeaveTypeMaster] (
    [LeaveTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LeaveTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [PayType] (
    [PayTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PayTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorDetail] (
    [PMD_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [PurchaseOrderNumber] nvarchar,
    [Category] int,
    [Quantity] int,
    [EmployeementTypeID] int,
    [PayTypeID] int,
    [Price] decimal,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorEmployee] (
    [PME_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [Category] int,
    [StartDate] datetime,
    [MobalizationStatus] bit,
    [ExtendProject] bit,
    [attStatus] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);
CREATE TABLE IF NOT EXISTS [Accommodation] (
    [AccommodationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingID] int,
    [RoomID] int,
    [RoomCategory] int,
    [Status] bit,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [AccommodationVisit] (
    [RequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingID] int,
    [VisiterEmployeeID] int,
    [VisitDate] datetime,
    [VisitTime] nvarchar,
    [Reason] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeAcoommdation] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccommodationID] int,
    [BuildingID] int,
    [RoomID] int,
    [EmployeeNumber] nvarchar,
    [CheckINDate] datetime,
    [CheckOutDate] datetime,
    [Status] bit,
    [Remarks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment] (
    [EquipmentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentTypeID] int,
    [EquipmentName] nvarchar,
    [Capcity] nvarchar,
    [EquipmentDetail] nvarchar,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentItemMobalization] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Equipment_ItemID] int,
    [EquipmentMonitorID] int,
    [Status] bit,
    [MobilizationDate] datetime,
    [DeMobilizationDate] datetime,
    [Remarks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorDetail] (
    [EMD_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentMonitorID] int,
    [EuipmentOwner] int,
    [EquipmentID] int,
    [Quantity] int,
    [PayTypeID] int,
    [Rate] decimal,
    [IsOperator] bit,
    [OpeatorRate] decimal,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorItem] (
    [EM_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentMonitorID] int,
    [Equipment_ItemID] int,
    [StartDate] datetime,
    [MobalizationStatus] bit,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorMaster] (
    [EquipmentMonitorID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectName] nvarchar,
    [ClientID] int,
    [Equip_StartDate] datetime,
    [Equip_EndDate] datetime,
    [Actual_Date] datetime,
    [Location] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentType] (
    [EquipmentTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Equipment_ItemDetail] (
    [Equipment_ItemID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Equipment_ProcurementID] int,
    [EquipmentMonitorID] int,
    [EquipmentID] int,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment_Procurement] (
    [Equipment_ProcurementID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentID] int,
    [EuipmentOwner] int,
    [EquipSupplierID] int,
    [Quantity] int,
    [IsActive] bit,
    [Reamrks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment_Supplier] (
    [EquipSupplierID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipSupplierName] nvarchar,
    [PhoneNumber] nvarchar,
    [Email] nvarchar,
    [ContactPerson] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [RoomCategory] (
    [RoomCategoryID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoomCategory] nvarchar,
    [RoomCapacity] int
);

CREATE TABLE IF NOT EXISTS [TransportRequest] (
    [TransportRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [CustomerID] int,
    [FromLocation] nvarchar,
    [Status] int,
    [DriverID] int,
    [VehicleID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ApprovalBy] nvarchar,
    [ApprovalDate] datetime
);

CREATE TABLE IF NOT EXISTS [TransportationRequestDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RequestID] int,
    [EmployeeID] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [TransportationRequestMaster] (
    [RequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransportationRequestID] int,
    [FromLocation] nvarchar,
    [ToLocation] nvarchar,
    [RequestBy] int,
    [Reason] nvarchar,
    [RequestDate] datetime,
    [Status] int,
    [CreatedBy] int,
    [CreatedOn] datetime
);
-- System-code masters whose ids the code uses (SystemCodeMethods, SystemCommonMethod.GetSystemCode)
INSERT INTO [SYSCODESM] ([CODEM_ID], [DESCRIPTION]) VALUES
    (1, 'Country'), (2, 'Nationality'), (5, 'Religion'), (6, 'Interview Type'), (7, 'Medical Test Status'),
    (8, 'Accommodation Type'), (13, 'Vehicle Type'), (14, 'Transportation Request Type'), (16, 'End of Service Type');

-- Views: masters and administration
CREATE VIEW IF NOT EXISTS [VW_WarriingLetterData] AS
SELECT w.[WarringID], w.[WarringCode], c.[WarringCodeType],
    IFNULL(strftime('%m/%d/%Y', w.[WarringDate]), '') AS [WarringDate],
    e.[EmployeeNumber], e.[FullName], w.[Reason], w.[Status]
FROM [WarringLetter] w
LEFT JOIN [WarringCode] c ON c.[WarringCode] = w.[WarringCode]
LEFT JOIN [Employee] e ON e.[EmployeeID] = w.[EmployeeID];

CREATE VIEW IF NOT EXISTS [VW_VehicleDetails] AS
SELECT v.[VehicleID], t.[DESCRIPTION] AS [VehicleTypeName], v.[VehicleNumber], v.[Capacity],
    v.[IsActive], v.[DriverID], e.[FullName]
FROM [Vehicle] v
LEFT JOIN [SYSCODESD] t ON t.[CODEM_ID] = 13 AND t.[CODE_REF] = v.[VehicleType]
LEFT JOIN [Employee] e ON e.[EmployeeID] = v.[DriverID];


-- Views: users, access and home
CREATE VIEW IF NOT EXISTS [VW_UsersInformation] AS
SELECT u.UserID, u.EmployeeID, e.EmployeeNumber, e.FullName, r.UserRoleName, u.IsActive
FROM [User] u
LEFT JOIN [Employee] e ON e.EmployeeID = u.EmployeeID
LEFT JOIN [UserRole] r ON r.UserRoleID = u.UserRoleID;


-- Views: recruitment: requests, registration and documents
CREATE VIEW [VW_ViewManPowerRequest] AS
SELECT mr.ManpowerRequestID, mr.JobTitle, d.DepartmentName, c.CategoryName AS DesignationName, p.ProjectName,
    mr.NoofPositions, d.DepartmentName AS RequestDepartmentName, mr.DepartmentApprovalStatus
FROM ManpowerRequest mr
LEFT JOIN Department d ON d.DepartmentID = mr.RequestDepartment
LEFT JOIN Category c ON c.CategoryID = mr.CategoryID
LEFT JOIN Project p ON p.ProjectID = mr.ProjectID;

CREATE VIEW [VW_View_RFQ_ManpowerRequest] AS
SELECT r.RFQ_ManpowerRequestID, et.EmployeementTypeName, ag.AgencyName, c.CategoryName, r.NoOfPositions,
    r.ExpectedDate, r.RFQ_Status, r.ProjectMonitorID, pm.ProjectName
FROM RFQ_ManpowerRequest r
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = r.EmployeementTypeID
LEFT JOIN ManpowerAgency ag ON ag.AgencyID = r.AgencyID
LEFT JOIN Category c ON c.CategoryID = r.CategoryID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = r.ProjectMonitorID;

-- Local manpower: every applicant not brought in through an overseas agency (type 2); the supplier for type 1.
CREATE VIEW [VW_LocalManpowerDetails] AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, c.CategoryName, s.SupplierName, n.DESCRIPTION AS NationalityName,
    r.DESCRIPTION AS ReligionName, a.Status, cl.ClientName, a.EmployeementTypeID, et.EmployeementTypeName, a.ProjectMonitorID
FROM ApplicantCVRegistration a
LEFT JOIN Category c ON c.CategoryID = a.CategoryID
LEFT JOIN Supplier s ON s.SupplierID = a.SupplierID AND a.EmployeementTypeID = 1
LEFT JOIN SYSCODESD n ON n.CODEM_ID = 2 AND n.CODE_REF = a.Nationality
LEFT JOIN SYSCODESD r ON r.CODEM_ID = 5 AND r.CODE_REF = a.Religion
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = a.EmployeementTypeID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = a.ProjectMonitorID
LEFT JOIN Client cl ON cl.ID = pm.CustomerID
WHERE IFNULL(a.EmployeementTypeID, 0) <> 2;

-- Overseas (work visit) manpower: types 2 (through an agency, SupplierID holds the AgencyID) and 3 (direct),
-- on the project VW_R2_Applicant gives them.
CREATE VIEW [VW_WorkVisitManpowerDetails] AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, ag.AgencyName, c.CategoryName, a.MobileNumber, a.Email, a.Status,
    cl.ClientName, pm.ProjectMonitorID
FROM ApplicantCVRegistration a
LEFT JOIN ManpowerAgency ag ON ag.AgencyID = a.SupplierID AND a.EmployeementTypeID = 2
LEFT JOIN Category c ON c.CategoryID = a.CategoryID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = (SELECT ProjectMonitorID FROM VW_R2_Applicant WHERE ApplicantID = a.ApplicantID)
LEFT JOIN Client cl ON cl.ID = pm.CustomerID
WHERE a.EmployeementTypeID IN (2, 3);

CREATE VIEW [VW_View_EmployeeDocumentDetails] AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, a.CategoryName, a.SupplierName, m.ApplicantDocumentID, m.SubmitedDocument,
    (SELECT group_concat(dt.DocumentTypeName, ', ') FROM ApplicantDocumentDetail dd
     JOIN DocumentType dt ON dt.DocumentTypeID = dd.DocumentTypeID WHERE dd.ApplicantDocumentID = m.ApplicantDocumentID) AS SubmitedDocs,
    a.ProjectMonitorID
FROM VW_LocalManpowerDetails a
LEFT JOIN ApplicantDocumentMaster m ON m.ApplicantDocumentID = (SELECT MAX(ApplicantDocumentID) FROM ApplicantDocumentMaster WHERE ApplicantID = a.ApplicantID);


-- Views: recruitment: kit, interviews, offers, visas and tickets
-- An applicant with the names the recruitment lists show. Overseas applicants (types 2 and 3) come
-- through a manpower agency (SupplierID holds the AgencyID) and get their project from the agency's
-- latest RFQ for their category when none is set on them.
CREATE VIEW VW_R2_Applicant AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, a.EmployeementTypeID, a.Status, c.CategoryName, et.EmployeementTypeName,
    CASE WHEN a.EmployeementTypeID = 1 THEN s.SupplierName ELSE ag.AgencyName END AS AgencyName,
    pm.ProjectMonitorID, pm.CustomerID, cl.ClientName
FROM ApplicantCVRegistration a
LEFT JOIN Category c ON c.CategoryID = a.CategoryID
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = a.EmployeementTypeID
LEFT JOIN Supplier s ON s.SupplierID = a.SupplierID
LEFT JOIN ManpowerAgency ag ON ag.AgencyID = a.SupplierID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = IFNULL(a.ProjectMonitorID, (SELECT r.ProjectMonitorID FROM RFQ_ManpowerRequest r
    WHERE r.AgencyID = a.SupplierID AND r.CategoryID = a.CategoryID AND a.EmployeementTypeID IN (2, 3) ORDER BY r.RFQ_ManpowerRequestID DESC LIMIT 1))
LEFT JOIN Client cl ON cl.ID = pm.CustomerID;

-- An employee with the names the PPE kit, plant ID and safety lists show (AgencyID is the supplier for local employees).
CREATE VIEW VW_R2_Employee AS
SELECT e.EmployeeID, e.FullName, e.EmployeeNumber, e.EmployeementTypeID, e.ProjectMonitorID, c.CategoryName, et.EmployeementTypeName,
    CASE WHEN e.EmployeementTypeID = 1 THEN s.SupplierName ELSE ag.AgencyName END AS AgencyName, cl.ClientName
FROM Employee e
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN EmployeementType et ON et.EmployeementTypeID = e.EmployeementTypeID
LEFT JOIN Supplier s ON s.SupplierID = e.AgencyID
LEFT JOIN ManpowerAgency ag ON ag.AgencyID = e.AgencyID
LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = e.ProjectMonitorID
LEFT JOIN Client cl ON cl.ID = pm.CustomerID;

CREATE VIEW VW_ApplicantPPEKitDetails AS
SELECT e.*, (SELECT MAX(k.Status) FROM ApplicantPPEKit k WHERE k.ApplicantID = e.EmployeeID) AS Status,
    (SELECT group_concat(i.ItemName, ', ') FROM ApplicantPPEKit k JOIN ItemMaster i ON i.ItemID = k.PPEKitType WHERE k.ApplicantID = e.EmployeeID) AS SubmitedDocs
FROM VW_R2_Employee e;

CREATE VIEW VW_PlantIDDetails AS
SELECT e.*, p.Status FROM VW_R2_Employee e LEFT JOIN ApplicantPlantID p ON p.ApplicantID = e.EmployeeID;

CREATE VIEW VW_SaftyOrientationDetails AS
SELECT e.*, o.Status, strftime('%m/%d/%Y', o.SafetyOrientationDate) AS SafetyOrientationDates
FROM VW_R2_Employee e LEFT JOIN ApplicantSafetyOrientation o ON o.ApplicantID = e.EmployeeID;

CREATE VIEW VW_Applicant_IneterviewPlan AS
SELECT a.ApplicantID, ip.ID, a.FullName, a.IqumaID, a.CategoryName, a.AgencyName, ip.Status, a.ClientName, a.EmployeementTypeID,
    a.EmployeementTypeName, t.DESCRIPTION AS InterviewTypeName, ip.InterviewTakenBy, strftime('%m/%d/%Y', ip.InterviewDate) AS InterviewDates,
    ip.InterviewLocation, a.ProjectMonitorID
FROM VW_R2_Applicant a LEFT JOIN InterviewPlan ip ON ip.ApplicantID = a.ApplicantID
LEFT JOIN SYSCODESD t ON t.CODEM_ID = 6 AND t.CODE_REF = ip.InterviewType
WHERE a.EmployeementTypeID IN (2, 3);

CREATE VIEW VW_PreInterView_Details AS
SELECT a.ApplicantID, pi.ID, a.FullName, a.IqumaID, a.CategoryName, a.AgencyName, pi.Status, a.ClientName, IFNULL(a.CustomerID, 0) AS CustomerID,
    a.EmployeementTypeID, a.EmployeementTypeName, t.DESCRIPTION AS InterviewTypeName, pi.InterviewTakenBy,
    strftime('%m/%d/%Y', pi.InterviewDate) AS InterviewDates, a.ProjectMonitorID
FROM VW_R2_Applicant a LEFT JOIN PreInterview pi ON pi.ApplicantID = a.ApplicantID
LEFT JOIN SYSCODESD t ON t.CODEM_ID = 6 AND t.CODE_REF = pi.InterviewType
WHERE a.EmployeementTypeID = 1;

CREATE VIEW VW_EmployeeOfferDetails AS
SELECT o.ID, o.ApplicantID, a.FullName, a.CategoryName, o.OfferLetterNo, o.OfferExpireDate, o.TotalSalary, o.OfferStatus
FROM EmployeeOfferDetail o JOIN VW_R2_Applicant a ON a.ApplicantID = o.ApplicantID;

CREATE VIEW VW_JobOffer_OverseasApplicant AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, a.CategoryName, a.AgencyName, o.OfferLetterNo, o.OfferStatus, o.OfferIssued, a.ClientName, a.ProjectMonitorID
FROM VW_R2_Applicant a LEFT JOIN EmployeeOfferDetail o ON o.ApplicantID = a.ApplicantID
WHERE a.EmployeementTypeID IN (2, 3);

CREATE VIEW VW_OnBoardChecklist_Overseas AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, a.CategoryName, a.AgencyName, o.OfferLetterNo, k.AccomodationRequired, k.AirportTransportRequired,
    k.AccomodationType, a.ClientName, a.ProjectMonitorID
FROM VW_R2_Applicant a JOIN EmployeeOfferDetail o ON o.ApplicantID = a.ApplicantID
LEFT JOIN Employee_OfferCheckList k ON k.ApplicantID = a.ApplicantID
WHERE a.EmployeementTypeID IN (2, 3);

CREATE VIEW VW_VisaMedicalTest AS
SELECT m.ID, m.ApplicantID, a.FullName, m.MedicalCheckupLocation, m.MedicalCheckupDate, m.MedicalStatus, t.DESCRIPTION AS MedicalStatusName, m.Remarks
FROM VisaMedical m JOIN ApplicantCVRegistration a ON a.ApplicantID = m.ApplicantID
LEFT JOIN SYSCODESD t ON t.CODEM_ID = 7 AND t.CODE_REF = m.MedicalStatus;

CREATE VIEW VW_VisaMedical_OverseasApplicant AS
SELECT a.ApplicantID, a.FullName, a.IqumaID, a.CategoryName, a.AgencyName, m.MedicalStatus,
    CAST(m.ID IS NOT NULL AS bit) AS MedicalIssued, a.ClientName, a.ProjectMonitorID
FROM VW_R2_Applicant a LEFT JOIN VisaMedical m ON m.ApplicantID = a.ApplicantID
WHERE a.EmployeementTypeID IN (2, 3);

CREATE VIEW VW_VisaProcessDetails AS
SELECT v.ID, v.ApplicantID, a.FullName, a.CategoryName, v.PassportNumber, v.VisaNumber, v.VisaExpiredDate, v.Country, a.ProjectMonitorID
FROM VisaProcess v JOIN VW_R2_Applicant a ON a.ApplicantID = v.ApplicantID;

CREATE VIEW VW_TravelTicketProcess AS
SELECT t.ID, t.ApplicantID, a.FullName, a.CategoryName, t.TicketNumber, t.FromLocation, t.ToLocation, t.ArrivalDate, t.TravelAgency, a.ProjectMonitorID
FROM TravelTicketProcess t JOIN VW_R2_Applicant a ON a.ApplicantID = t.ApplicantID;


-- Views: employees
CREATE VIEW IF NOT EXISTS [VW_EmployeeDocumentData] AS
SELECT d.ID, d.EmployeeID, e.EmployeeNumber, e.FullName, t.EmployeementTypeName, c.CategoryName,
    CASE e.EmployeementTypeID WHEN 1 THEN s.SupplierName WHEN 2 THEN a.AgencyName END AS AgencyName,
    d.DocumentTypeID, dt.DocumentTypeName, d.DocumentPath
FROM EmployeesDcoument d
JOIN Employee e ON e.EmployeeID = d.EmployeeID
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN Supplier s ON s.SupplierID = e.AgencyID
LEFT JOIN ManpowerAgency a ON a.AgencyID = e.AgencyID
LEFT JOIN DocumentType dt ON dt.DocumentTypeID = d.DocumentTypeID;

-- Overseas applicants (employment types 2 and 3, as GetApplicantDDL) with their latest offer and on-boarding,
-- on the project VW_R2_Applicant gives them.
CREATE VIEW IF NOT EXISTS [VW_EmployeeOnBoarding_Overseas] AS
SELECT ap.ApplicantID, p.ProjectMonitorID, ap.FullName, ap.IqumaID, c.CategoryName, a.AgencyName,
    ap.EmployeeOnBoarding, ap.Status, ob.JoiningDate, ob.ArrivalDate,
    IFNULL(o.OfferLetterNo, ob.OfferLetterNo) AS OfferLetterNo, e.EmployeeNumber, cl.ClientName
FROM ApplicantCVRegistration ap
JOIN ProjectMonitorMaster p ON p.ProjectMonitorID = (SELECT ProjectMonitorID FROM VW_R2_Applicant WHERE ApplicantID = ap.ApplicantID)
LEFT JOIN Client cl ON cl.ID = p.CustomerID
LEFT JOIN Category c ON c.CategoryID = ap.CategoryID
LEFT JOIN ManpowerAgency a ON ap.EmployeementTypeID = 2 AND a.AgencyID = ap.SupplierID
LEFT JOIN EmployeeOfferDetail o ON o.ID = (SELECT MAX(ID) FROM EmployeeOfferDetail WHERE ApplicantID = ap.ApplicantID)
LEFT JOIN EmployeeOnBoard ob ON ob.ID = (SELECT MAX(ID) FROM EmployeeOnBoard WHERE ApplicantID = ap.ApplicantID)
LEFT JOIN Employee e ON e.EmployeeID = ap.EmployeeID
WHERE ap.EmployeementTypeID IN (2, 3);

CREATE VIEW IF NOT EXISTS [VW_EmployeeEndService] AS
SELECT es.ID, e.EmployeeNumber, e.FullName, sc.DESCRIPTION AS EndServiceName,
    strftime('%m/%d/%Y', es.LastDateWork) AS LastDateWorks, strftime('%m/%d/%Y', es.StopSalaryDate) AS StopSalaryDates,
    es.Reason, es.Status
FROM Employee_EndService es
LEFT JOIN Employee e ON e.EmployeeID = es.EmployeeID
LEFT JOIN SYSCODESD sc ON sc.CODEM_ID = 16 AND sc.CODE_REF = es.EndServiceType;


-- Views: projects and mobilisation

-- Employees linked to a project and not de-mobilised from it (Status NULL: linked, 1: mobilised).
CREATE VIEW IF NOT EXISTS [VW_ProjectEmployeesData] AS
SELECT e.EmployeeID, epm.ProjectMonitorID, IFNULL(e.CategoryID, 0) AS CategoryID, e.EmployeementTypeID, e.EmployeeNumber,
    e.FullName, c.CategoryName, t.EmployeementTypeName, pm.ProjectName,
    CASE e.EmployeementTypeID WHEN 1 THEN (SELECT SupplierName FROM Supplier WHERE SupplierID = e.AgencyID)
        WHEN 2 THEN (SELECT AgencyName FROM ManpowerAgency WHERE AgencyID = e.AgencyID) END AS AgencyName,
    strftime('%m/%d/%Y', epm.MobilizationDate) AS MobilizationDates, epm.Status
FROM EmployeeProjectMonitor epm
JOIN Employee e ON e.EmployeeID = epm.EmployeeID
JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = epm.ProjectMonitorID
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
WHERE epm.Status IS NULL OR epm.Status = 1;

-- Active employees on no project, with the name of the last project they were on.
CREATE VIEW IF NOT EXISTS [VW_EmployeeNOTExistProject] AS
SELECT e.EmployeeID, e.EmployeeNumber, e.FullName, e.CategoryID, c.CategoryName, e.EmployeementTypeID, t.EmployeementTypeName,
    CASE e.EmployeementTypeID WHEN 1 THEN (SELECT SupplierName FROM Supplier WHERE SupplierID = e.AgencyID)
        WHEN 2 THEN (SELECT AgencyName FROM ManpowerAgency WHERE AgencyID = e.AgencyID) END AS AgencyName,
    (SELECT pm.ProjectName FROM EmployeeProjectMonitor x JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = x.ProjectMonitorID
     WHERE x.EmployeeID = e.EmployeeID ORDER BY x.ID DESC LIMIT 1) AS ProjectMonitor
FROM Employee e
LEFT JOIN Category c ON c.CategoryID = e.CategoryID
LEFT JOIN EmployeementType t ON t.EmployeementTypeID = e.EmployeementTypeID
WHERE e.ProjectMonitorID IS NULL AND e.IsActive = 1;


-- Views: accommodation and transport
CREATE VIEW IF NOT EXISTS [VW_AccommodationDetails] AS
SELECT a.AccommodationID, b.BuildingnName, r.RoomNumber, rc.RoomCategory, CAST(IFNULL(a.Status, 0) AS bit) AS Status
FROM Accommodation a LEFT JOIN Building b ON b.BuildingID = a.BuildingID
LEFT JOIN Room r ON r.RoomID = a.RoomID LEFT JOIN RoomCategory rc ON rc.RoomCategoryID = a.RoomCategory;

CREATE VIEW IF NOT EXISTS [VW_AccommodationVisiterData] AS
SELECT v.RequestID, b.BuildingnName, v.VisiterEmployeeID, e.EmployeeNumber, e.FullName, c.CategoryName,
    strftime('%m/%d/%Y', v.VisitDate) AS VisitDate, substr(v.VisitTime, 1, 5) AS VisitTime, v.Reason
FROM AccommodationVisit v LEFT JOIN Building b ON b.BuildingID = v.BuildingID
LEFT JOIN Employee e ON e.EmployeeID = v.VisiterEmployeeID LEFT JOIN Category c ON c.CategoryID = e.CategoryID;

CREATE VIEW IF NOT EXISTS [VW_EmployeeAccommodation] AS
SELECT ea.ID, ea.BuildingID, ea.RoomID, b.BuildingnName, rc.RoomCategory, r.RoomNumber, ea.EmployeeNumber, e.FullName,
    CAST(IFNULL(ea.Status, 0) AS bit) AS Status, strftime('%m/%d/%Y', ea.CheckINDate) AS CheckINDates,
    strftime('%m/%d/%Y', ea.CheckOutDate) AS CheckOutDates, ea.Remarks
FROM EmployeeAcoommdation ea LEFT JOIN Accommodation a ON a.AccommodationID = ea.AccommodationID
LEFT JOIN Building b ON b.BuildingID = ea.BuildingID LEFT JOIN Room r ON r.RoomID = ea.RoomID
LEFT JOIN RoomCategory rc ON rc.RoomCategoryID = a.RoomCategory
LEFT JOIN Employee e ON e.EmployeeID = (SELECT MIN(EmployeeID) FROM Employee WHERE EmployeeNumber = ea.EmployeeNumber);

CREATE VIEW IF NOT EXISTS [VW_GetProjectMonitorData] AS
SELECT pm.ProjectMonitorID, c.ClientName, pm.Project_StartDate, pm.Project_EndDate, pm.Project_Status, l.LocationName,
    IFNULL(pm.Latitude, l.Latitude) AS Latitude, IFNULL(pm.Longitude, l.Longitude) AS Longitude, c.ID
FROM ProjectMonitorMaster pm LEFT JOIN Client c ON c.ID = pm.CustomerID
LEFT JOIN Location l ON l.LocationID = CAST(pm.Location AS int);

CREATE VIEW IF NOT EXISTS [VW_GetTransportationReqDetails] AS
SELECT t.TransportRequestID, t.ProjectMonitorID, pm.ProjectName, pm.PurchaseOrderNumber, t.CustomerID, c.ClientName,
    b.BuildingnName AS FromLocation, l.LocationName AS ToLocation,
    strftime('%m/%d/%Y', pm.Project_StartDate) AS Project_StartDate, strftime('%m/%d/%Y', pm.Project_EndDate) AS Project_EndDate,
    b.BuildingLatitude, b.BuildingLongitude, IFNULL(pm.Latitude, l.Latitude) AS Latitude, IFNULL(pm.Longitude, l.Longitude) AS Longitude,
    t.Status, t.DriverID, d.FullName, v.VehicleNumber
FROM TransportRequest t LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = t.ProjectMonitorID
LEFT JOIN Client c ON c.ID = t.CustomerID LEFT JOIN Building b ON b.BuildingID = CAST(t.FromLocation AS int)
LEFT JOIN Location l ON l.LocationID = CAST(pm.Location AS int)
LEFT JOIN Employee d ON d.EmployeeID = t.DriverID LEFT JOIN Vehicle v ON v.VehicleID = t.VehicleID;

CREATE VIEW IF NOT EXISTS [VW_GetTransportationRequestMaster] AS
SELECT m.RequestID, m.TransportationRequestID, strftime('%m/%d/%Y', m.RequestDate) AS RequestDates, m.FromLocation, m.ToLocation,
    m.Reason, m.Status, CAST(NULL AS int) AS DriverID, s.DESCRIPTION AS TransportReqType, e.FullName AS RequestedBy
FROM TransportationRequestMaster m LEFT JOIN SYSCODESD s ON s.CODEM_ID = 14 AND s.CODE_REF = m.TransportationRequestID
LEFT JOIN Employee e ON e.EmployeeID = m.RequestBy;


-- Views: equipment
CREATE VIEW [VW_EquipmentProcumnetDetaails] AS
SELECT p.Equipment_ProcurementID, p.EquipmentID, t.EquipmentTypeName, e.EquipmentName, e.Capcity, p.Quantity, p.Reamrks,
    s.EquipSupplierName, p.IsActive
FROM Equipment_Procurement p
LEFT JOIN Equipment e ON e.EquipmentID = p.EquipmentID
LEFT JOIN EquipmentType t ON t.EquipmentTypeID = e.EquipmentTypeID
LEFT JOIN Equipment_Supplier s ON s.EquipSupplierID = p.EquipSupplierID;

CREATE VIEW [VW_EqupmentItemsDetails] AS
SELECT d.Equipment_ItemID, d.Equipment_ProcurementID, d.EquipmentMonitorID, t.EquipmentTypeName, e.EquipmentName, e.Capcity, d.IsActive,
    CASE WHEN p.EuipmentOwner = 1 THEN 'Zenbrook-Own' ELSE s.EquipSupplierName END AS EquipmentGroup,
    CASE p.EuipmentOwner WHEN 1 THEN 'Zenbrook-Own' WHEN 2 THEN 'Supplier' END AS EuipmentOwnerType,
    m.Status, strftime('%m/%d/%Y', m.MobilizationDate) AS MobilizationDate, strftime('%m/%d/%Y', m.DeMobilizationDate) AS DeMobilizationDate
FROM Equipment_ItemDetail d
LEFT JOIN EquipmentItemMobalization m ON m.Equipment_ItemID = d.Equipment_ItemID
LEFT JOIN Equipment e ON e.EquipmentID = d.EquipmentID
LEFT JOIN EquipmentType t ON t.EquipmentTypeID = e.EquipmentTypeID
LEFT JOIN Equipment_Procurement p ON p.Equipment_ProcurementID = d.Equipment_ProcurementID
LEFT JOIN Equipment_Supplier s ON s.EquipSupplierID = p.EquipSupplierID;

CREATE VIEW [VW_EquipmentProjetsData] AS
SELECT m.EquipmentMonitorID, c.ClientName, m.ProjectName, strftime('%m/%d/%Y', m.Equip_StartDate) AS Equip_StartDate,
    strftime('%m/%d/%Y', m.Equip_EndDate) AS Equip_EndDate, m.Location, m.Status
FROM EquipmentMonitorMaster m
LEFT JOIN Client c ON c.ID = m.ClientID;

CREATE VIEW [VW_EquipmentProejctDetails] AS
SELECT d.EMD_ID, d.EquipmentMonitorID, d.EuipmentOwner, t.EquipmentTypeName, e.EquipmentName, e.Capcity, e.EquipmentDetail,
    d.Quantity, p.PayTypeName, d.Rate, d.IsOperator, d.OpeatorRate
FROM EquipmentMonitorDetail d
LEFT JOIN Equipment e ON e.EquipmentID = d.EquipmentID
LEFT JOIN EquipmentType t ON t.EquipmentTypeID = e.EquipmentTypeID
LEFT JOIN PayType p ON p.PayTypeID = d.PayTypeID;


<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ed.aspx.cs" Inherits="Partner.EdOrderEventPage" %>
